/*
 * Checks three pieces of client infrastructure without starting the program: login records
 * round-tripping through a per-passport XML file, the login error code table, and the device model
 * name table. The record test feeds two server replies into one LoginRecordData, reads the file
 * that gets written, then loads it into a fresh instance and checks the trimmed, newest-first
 * result.
 */
using System;
using System.IO;
using AppLogic.MainScene.ConnectionLog;
using GameLogic.Login;
using NetMsg;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class InfrastructureTests
{
    [Fact]
    public void LoginRecordsOfAPassportSurviveSaveAndLoad()
    {
        // A unique folder per run, so no LoginRecord.xml from an earlier run is read.
        string folder = Path.Combine(Path.GetTempPath(), "infra-test-" + Guid.NewGuid().ToString("N"));
        EngineHost.SetDataFolder(folder);
        string received = null;
        Action<string> onReceived = name => received = name;
        MessageHelper.AddListener(MessageName.LoginRecordReceived, onReceived);

        // A reply of 25 game-channel records (oldest first) and one web-channel reply.
        LoginRecordData data = new LoginRecordData();
        MsgQueryLoginRecordS2C game = new MsgQueryLoginRecordS2C { passportName = "alice", logChannel = 0 };
        // Login times run from 1001 to 1025, so the newest game record is S25 at 1025.
        for (uint i = 1; i <= 25; i++)
        {
            game.records.Add(new LoginRecord { LoginIp = "127.0.0.1", ServerName = "S" + i, LoginTime = 1000 + i, LoginDevice = 1, DeviceModel = "iPhone9,1" });
        }
        data.SetData(game);
        data.SetData(new MsgQueryLoginRecordS2C { passportName = "alice", logChannel = 1, records = { new LoginRecord { LoginIp = "8.8.8.8", ServerName = "web", LoginTime = 500 } } });
        // The listener is removed right after the two replies, so messages from later tests do not
        // reach it.
        MessageHelper.RemoveListener(MessageName.LoginRecordReceived, onReceived);

        string file = Path.Combine(folder, "default", "alice", "LoginRecord.xml");
        string xml = File.ReadAllText(file);
        Assert.StartsWith("<root>", xml);
        Assert.Contains("<record>", xml);
        Assert.Contains("<gamelastlogtime>1025</gamelastlogtime>", xml);
        Assert.Equal("alice", received);

        LoginRecordData loaded = new LoginRecordData();
        loaded.LoadFileByPassportName("alice");
        Assert.True(loaded.IsLogExist("alice"));
        var logs = loaded.LoginRecordDic["alice"];
        // Only 20 of the 25 game records are kept, newest first: index 0 is S25 at 1025.
        Assert.Equal(20, logs.Count);
        Assert.Equal("S25", logs[0].serverName);
        Assert.Equal(1025u, logs[0].loginTimestamp);
        Assert.Equal("本机", logs[0].location);
        Assert.Equal("iPhone9,1", logs[0].deviceModel);
        Assert.Equal(1, logs[0].loginDevice);
        // The last login time is kept per channel: 1025 for channel 0 and 500 for the single
        // channel 1 record.
        Assert.Equal(1025u, loaded.GetLastLogTimeByPassportName("alice", 0));
        Assert.Equal(500u, loaded.GetLastLogTimeByPassportName("alice", 1));
        Assert.False(loaded.IsLogExist("bob"));
    }

    [Fact]
    public void LoginErrorCodesTranslateToTheirStrings()
    {
        // Codes 12 and 10976 share one text, 10020 has its code put into a fixed text, and an
        // unknown code such as 999 falls back to a generic message carrying the code.
        Assert.Equal("账号未绑定", TranslateLoginGameErrorCode.TransLGErrorCode("12"));
        Assert.Equal("账号未绑定", TranslateLoginGameErrorCode.TransLGErrorCode("10976"));
        Assert.Equal("请求的帐号不存在", TranslateLoginGameErrorCode.TransLGErrorCode("21"));
        Assert.Equal("登录失败(10020)", TranslateLoginGameErrorCode.TransLGErrorCode("10020"));
        Assert.Equal("登录游戏失败，错误码：999", TranslateLoginGameErrorCode.TransLGErrorCode("999"));
    }

    [Fact]
    public void DeviceModelNamesComeFromTheIniTable()
    {
        AppleDeviceModelIdentifier identifier = AppleDeviceModelIdentifier.GetInstance();
        Assert.Equal("iPhone 7", identifier.GetModelName("iPhone9,1"));
        // An identifier missing from the table gives null, not the raw identifier.
        Assert.Null(identifier.GetModelName("Unknown1,1"));
    }
}
