using System;
using System.Collections.Generic;
using System.IO;
using tabtoy;
using Xunit;

public class ConfigTests
{
    static byte[] Exported()
    {
        return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "DataConfig.bytes"));
    }

    // Reads a row by its tags' value types (1 int32, 6 string, 7 bool), as the generated handlers in src/cfg do.
    static void Row(List<int> tags, DataReader r)
    {
        int tag;
        while ((tag = r.ReadTag()) != -1)
        {
            tags.Add(tag);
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
        Assert.Single(tables, t => t == (0xA0000 | 4)); // Global has one row

        var bytes = Exported();
        var cut = new DataReader(new MemoryStream(bytes, 0, bytes.Length - 3));
        Assert.True(cut.ReadHeader());
        Assert.Throws<EndOfStreamException>(() => { while (cut.ReadTag() != -1) cut.ReadStruct<List<int>>(Row); });
        Assert.False(new DataReader(new MemoryStream(new byte[] { 6, 0, 0, 0, 84 })).ReadHeader());
    }
}
