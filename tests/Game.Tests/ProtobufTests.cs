/*
 * Round-trips a stage-info message with two nested entries through its parser and checks each
 * field. It then checks that the generated descriptor resolves the nested field's type to the
 * hand-written StageInfoMsg and depends on NetmsgReflection's file.
 */
using Google.Protobuf;
using Pb;
using Xunit;

public class ProtobufTests
{
    [Fact]
    public void GeneratedMessageCarryingAHandWrittenOneRoundTrips()
    {
        // StageRecoverTime is beyond the int range, so the test shows a 64-bit value surviving;
        // the second entry's Wave 0 shows that a zero still reads back as 0.
        var msg = new GS2CStageInfoMsg { StageCount = 7, StageRecoverTime = 1700000000123L };
        msg.InfoList.Add(new StageInfoMsg { StageID = 101, Wave = 3, Star = 2 });
        msg.InfoList.Add(new StageInfoMsg { StageID = 205, Wave = 0, Star = 3 });

        var back = GS2CStageInfoMsg.Parser.ParseFrom(msg.ToByteArray());

        Assert.Equal(7, back.StageCount);
        Assert.Equal(1700000000123L, back.StageRecoverTime);
        Assert.Equal(2, back.InfoList.Count);
        Assert.Equal(101, back.InfoList[0].StageID);
        Assert.Equal(3, back.InfoList[0].Wave);
        Assert.Equal(2, back.InfoList[0].Star);
        Assert.Equal(205, back.InfoList[1].StageID);
        Assert.Equal(0, back.InfoList[1].Wave);
        Assert.Equal(3, back.InfoList[1].Star);
        // The generated descriptor links to the full schema's, whose message maps to the hand-written class.
        Assert.Equal(typeof(StageInfoMsg), GS2CStageInfoMsg.Descriptor.FindFieldByName("InfoList").MessageType.ClrType);
        Assert.Same(NetmsgReflection.Descriptor, GS2CStageInfoMsg.Descriptor.File.Dependencies[0]);
    }
}
