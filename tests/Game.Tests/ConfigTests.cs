/*
 * Reads the exported DataConfig.bytes two ways: raw through DataReader, and through the generated
 * cfg.DataConfig. It also checks that a cut-short file or a bad header fails. Rows builds small
 * files by hand in the same layout: a header, then for each row a table tag, a byte length and
 * tagged fields. This lets single cases, such as a duplicate ID, be fed to Deserialize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using tabtoy;
using Xunit;

[Collection("engine")]
public class ConfigTests
{
    static byte[] Exported()
    {
        // The file is read from the test output directory, so the build must copy it there.
        return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "DataConfig.bytes"));
    }

    // Reads a row by its tags' value types (1 int32, 6 string, 7 bool), as the generated handlers in src/cfg do.
    static void Row(List<int> tags, DataReader r)
    {
        int tag;
        while ((tag = r.ReadTag()) != -1)
        {
            tags.Add(tag);
            // The top 16 bits of a tag give its value type; every type other than 6 and 7 is read
            // as an int32.
            if (tag >> 16 == 6) r.ReadString(); else if (tag >> 16 == 7) r.ReadBool(); else r.ReadInt32();
        }
    }

    [Fact]
    public void ExportedFileReadsRowByRowAndATruncatedOneFails()
    {
        var reader = new DataReader(new MemoryStream(Exported()));
        Assert.True(reader.ReadHeader());
        var tables = new List<int>();
        int tag;
        while ((tag = reader.ReadTag()) != -1)
        {
            tables.Add(tag);
            Assert.NotEmpty(reader.ReadStruct<List<int>>(Row));
        }
        // A table tag is 0xA0000 OR'd with the table index, as Rows writes it, so exactly one
        // table tag with index 4 must appear.
        Assert.Single(tables, t => t == (0xA0000 | 4)); // Global has one row

        var bytes = Exported();
        var cut = new DataReader(new MemoryStream(bytes, 0, bytes.Length - 3));
        Assert.True(cut.ReadHeader());
        // Dropping the last three bytes leaves the header readable but cuts the final row short,
        // so reading runs out of stream.
        Assert.Throws<EndOfStreamException>(() => { while (cut.ReadTag() != -1) cut.ReadStruct<List<int>>(Row); });
        Assert.False(new DataReader(new MemoryStream(new byte[] { 6, 0, 0, 0, 84 })).ReadHeader());
    }

    // A file of rows holding only an ID (field tag 1<<16): (table index, ID) pairs.
    static byte[] Rows(params int[] tableAndID)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write(6); w.Write(Encoding.UTF8.GetBytes("TABTOY")); w.Write(DataReader.Version); w.Write(0); // build id ""
        for (int i = 0; i < tableAndID.Length; i += 2)
        {
            // Length 8 covers the two int32s that follow: the ID field tag and the ID itself.
            w.Write(0xA0000 | tableAndID[i]); w.Write(8); w.Write(1 << 16); w.Write(tableAndID[i + 1]);
        }
        return ms.ToArray();
    }

    static cfg.DataConfig Load(byte[] bytes)
    {
        var reader = new DataReader(new MemoryStream(bytes));
        Assert.True(reader.ReadHeader());
        var config = new cfg.DataConfig();
        cfg.DataConfig.Deserialize(config, reader);
        return config;
    }

    [Fact]
    public void DataConfigLooksUpExportedRowsAndRejectsADuplicateID()
    {
        UnityEngine.EngineHost.Reset();
        var config = TestGame.LoadConfig();
        Assert.Equal(1008699, config.GetGestByID(10000).SkillTemplateID);
        Assert.Equal(new List<int> { 3000001 }, config.GetSkillTemplatesByID(1008699).AbList);
        Assert.Equal(2, config.Global[0].LiDao2WaiGongFactor);
        Assert.Null(config.GetActorsByID(7));

        Assert.Equal(7, Load(Rows(0, 7)).GetActorsByID(7).ID);
        Assert.Throws<ArgumentException>(() => Load(Rows(0, 7, 0, 7)));
        var bytes = Exported();
        // The range drops the last three bytes, the same cut as in the raw-reader test.
        Assert.Throws<EndOfStreamException>(() => Load(bytes[..^3]));
    }
}
