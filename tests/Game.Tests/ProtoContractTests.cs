/*
 * Checks that messages come back unchanged after being serialized and then deserialized through
 * AOTDataConfig, and that a type the model does not know is refused. RoundTrip writes the message
 * to a new MemoryStream, rewinds it and reads the same number of bytes back as the requested type.
 * Each test builds a message, round-trips it and compares its fields, including repeated lists and
 * byte-array names.
 */
using System;
using System.IO;
using System.Text;
using CppMsg;
using NetMsg;
using Xunit;

public class ProtoContractTests
{
    // As NetWorkLogic sends and receives: Serialize(stream, msg), Deserialize(stream, null, type, length).
    private static T RoundTrip<T>(T msg)
    {
        AOTDataConfig model = new AOTDataConfig();
        MemoryStream stream = new MemoryStream();
        model.Serialize(stream, msg);
        // The length is taken before rewinding, so the length passed to Deserialize covers
        // everything Serialize wrote.
        int length = (int)stream.Length;
        // Without rewinding, reading would start at the end of the written data.
        stream.Position = 0;
        return (T)model.Deserialize(stream, null, typeof(T), length);
    }

    [Fact]
    public void EudPackageWithGb2312NamesRoundTrips()
    {
        // GB2312 is not built into .NET Core. Registering the code-page provider lets GetEncoding
        // find it.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Encoding gb2312 = Encoding.GetEncoding("GB2312");
        CppMsgEudPackage package = new CppMsgEudPackage();
        package.idOwnerPlayer = 7;
        foreach (string name in new[] { "小火龙", "水灵" })
        {
            CppMsgEudInfo_ST info = new CppMsgEudInfo_ST();
            // idItem holds the character count. The second name has two characters, so it must
            // come back as 2u.
            info.idItem = (uint)name.Length;
            // Names travel as raw encoded bytes, so decoding them with the same encoding must give
            // back the original text.
            info.szName = gb2312.GetBytes(name);
            package.setEudInfo.Add(info);
        }

        CppMsgEudPackage back = RoundTrip(package);

        Assert.Equal(7u, back.idOwnerPlayer);
        Assert.Equal(2, back.setEudInfo.Count);
        Assert.Equal("小火龙", gb2312.GetString(back.setEudInfo[0].szName));
        Assert.Equal("水灵", gb2312.GetString(back.setEudInfo[1].szName));
        Assert.Equal(2u, back.setEudInfo[1].idItem);
    }

    [Fact]
    public void LoginRecordReplyWithRepeatedRecordsRoundTrips()
    {
        MsgQueryLoginRecordS2C reply = new MsgQueryLoginRecordS2C();
        reply.passportName = "tester";
        reply.logChannel = 1;
        reply.subType = RecordType.RECORD_FETCH_HISTORY;
        foreach (string server in new[] { "One", "Two" })
        {
            LoginRecord record = new LoginRecord();
            record.ServerName = server;
            record.LoginTime = 1700000000;
            record.LoginIp = "127.0.0.1";
            reply.records.Add(record);
        }

        MsgQueryLoginRecordS2C back = RoundTrip(reply);

        Assert.Equal("tester", back.passportName);
        Assert.Equal(1, back.logChannel);
        Assert.Equal(RecordType.RECORD_FETCH_HISTORY, back.subType);
        Assert.Equal(new[] { "One", "Two" }, back.records.ConvertAll(r => r.ServerName));
        Assert.Equal(1700000000u, back.records[1].LoginTime);
    }

    [ProtoBuf.ProtoContract]
    private class NotInTable
    {
        [ProtoBuf.ProtoMember(1)]
        public int value = 1;
    }

    [Fact]
    public void TypeNotInTheTableIsRefused()
    {
        // NotInTable has protobuf attributes, but the model is expected to throw
        // InvalidOperationException for it, because only types in the model's table are accepted.
        Assert.Throws<InvalidOperationException>(() => new AOTDataConfig().Serialize(new MemoryStream(), new NotInTable()));
    }
}
