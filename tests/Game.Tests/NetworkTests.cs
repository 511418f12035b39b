/*
 * Tests the client's NetWorkLogic against a local app server: a login-record query answered from a
 * tab-separated data file, and the framing of packets the server sends raw. The constructor writes
 * LoginRecords.txt, starts the host, keeps the server side of the connection, registers a handler
 * for message 108 that collects replies, and pumps until both ends see the connection. Pump calls
 * only NetWorkLogic.Update, so received packets are handled on the test thread, and it returns
 * without failing when its frames run out.
 */
using NetMsg;
using Network;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

[Collection("Engine")]
public class NetworkTests : IDisposable
{
    private readonly string m_DataDir = Directory.CreateTempSubdirectory("net").FullName;
    private readonly ServerHost m_Host;
    private readonly NetWorkLogic m_Net = new NetWorkLogic(true, true, false);
    private readonly List<MsgQueryLoginRecordS2C> m_Replies = new List<MsgQueryLoginRecordS2C>();
    private AppClient m_Client;

    public NetworkTests()
    {
        File.WriteAllLines(Path.Combine(m_DataDir, "LoginRecords.txt"), new[]
        {
            "# passport\tchannel\tloginTime\tip\tserverName\tloginDevice\tdeviceModel",
            "alice\t0\t100\t1.2.3.4\tS1\t0\tPC",
            "alice\t0\t300\t5.6.7.8\tS2\t1\tPhone",
            "alice\t1\t400\t5.6.7.8\tWeb\t2\tPC",
            "bob\t0\t500\t9.9.9.9\tS1\t0\tPC",
        });
        m_Host = ServerHost.Start(m_DataDir, 0, 0);
        m_Host.App.Connected += client => m_Client = client;
        // Every handled reply of message 108 is appended here; the tests count them to tell when a
        // packet was handled and how often.
        m_Net.msgHandlerMgr.RegisterDelegate<MsgQueryLoginRecordS2C>(108, m_Replies.Add);
        m_Net.ConnectToServer("127.0.0.1", m_Host.App.Port, 0, 5);
        Pump(() => m_Net.IsConnected() && m_Client != null);
    }

    public void Dispose()
    {
        m_Net.DisconnectServer();
        m_Host.Stop();
    }

    private void Pump(Func<bool> done, int nFrames = 300)
    {
        for (int i = 0; i < nFrames && !done(); i++)
        {
            m_Net.Update();
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void LoginRecordQueryIsAnsweredFromTheServersData()
    {
        // With lastLogTime 150 and a history fetch on channel 0, only alice's record at 300 comes
        // back; her record at 100, her channel 1 record and bob's do not.
        m_Net.SendPacket(new MsgQueryLoginRecordC2S { passportName = "alice", logChannel = 0, lastLogTime = 150, subType = RecordType.RECORD_FETCH_HISTORY }, 107);
        Pump(() => m_Replies.Count > 0);

        MsgQueryLoginRecordS2C reply = Assert.Single(m_Replies);
        Assert.Equal("alice", reply.passportName);
        LoginRecord record = Assert.Single(reply.records);
        Assert.Equal(300u, record.LoginTime);
        Assert.Equal("5.6.7.8", record.LoginIp);
        Assert.Equal("Phone", record.DeviceModel);
    }

    [Fact]
    public void SplitPacketIsHandledOnceWholeAndAShortHeaderDropsTheConnection()
    {
        MsgQueryLoginRecordS2C sent = new MsgQueryLoginRecordS2C { passportName = "carol", logChannel = 1 };
        sent.records.Add(new LoginRecord { LoginTime = 42, LoginIp = "10.1.1.1", ServerName = "S9", DeviceModel = "Tablet" });
        byte[] packet = AppClient.Pack(108, sent);
        // The first 6 bytes alone are not a whole packet, so nothing is handled until the rest
        // arrives, and then it is handled exactly once.
        m_Client.SendRaw(packet[..6]);
        // The sleep and ten updates give the partial bytes time to arrive before the check that
        // nothing was handled.
        Thread.Sleep(50);
        Pump(() => false, 10);
        Assert.Empty(m_Replies);
        m_Client.SendRaw(packet[6..]);
        Pump(() => m_Replies.Count > 0);
        MsgQueryLoginRecordS2C reply = Assert.Single(m_Replies);
        Assert.Equal("carol", reply.passportName);
        Assert.Equal("Tablet", Assert.Single(reply.records).DeviceModel);

        List<int> lost = new List<int>();
        Action<int> onLost = lost.Add;
        MessageHelper.AddListener<int>(MessageName.NetworkConnectLose, onLost);
        // The client refuses these four bytes as a header: it raises NetworkConnectLose with its
        // own CppNetWorkLogicIndex, disconnects, and adds no reply.
        m_Client.SendRaw(new byte[] { 3, 0, 108, 0 });
        Pump(() => lost.Count > 0);
        MessageHelper.RemoveListener<int>(MessageName.NetworkConnectLose, onLost);
        Assert.Equal(new[] { m_Net.CppNetWorkLogicIndex }, lost);
        Assert.True(m_Net.IsDisconnected());
        Assert.Single(m_Replies);
    }
}
