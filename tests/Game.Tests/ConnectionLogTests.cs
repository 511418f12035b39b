using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using AppLogic;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ConnectionLogTests : IDisposable
{
    private readonly string m_Root = Directory.CreateTempSubdirectory("conlog").FullName;
    /// <summary>
    /// Saved so that Dispose can point the shared config back at the previous servers.
    /// </summary>
    private readonly string m_OldPort = Singleton<GameContents>.Instance.commonConfig.GetStrValue("AppServerPort");
    private readonly DateTime m_Today = DateTime.Today;
    private readonly ServerHost m_Host;

    public ConnectionLogTests()
    {
        // Three records over two days, on both channels.
        File.WriteAllLines(Path.Combine(m_Root, "LoginRecords.txt"), new[]
        {
            "player01\t0\t" + Stamp(m_Today.AddHours(9)) + "\t127.0.0.1\tServer 1\t0\tPC",
            "player01\t1\t" + Stamp(m_Today.AddHours(8)) + "\t10.0.0.8\tWeb\t2\tPC",
            "player01\t0\t" + Stamp(m_Today.AddDays(-1).AddHours(9)) + "\t10.0.0.8\tServer 2\t1\tiPhone9,1",
        });
        m_Host = ServerHost.Start(m_Root, 0, 0);
        Singleton<GameContents>.Instance.commonConfig.Load("AppServerPort=" + m_Host.App.Port);
    }

    public void Dispose()
    {
        EngineHost.Reset();
        m_Host.Stop();
        Singleton<GameContents>.Instance.commonConfig.Load("AppServerPort=" + m_OldPort);
    }

    private static long Stamp(DateTime local)
    {
        // Converts a local time to Unix seconds, so the records fall at 9:00 and 8:00 today and at
        // 9:00 yesterday in local time.
        return new DateTimeOffset(local).ToUnixTimeSeconds();
    }

    // Starts the program with these bound passports and opens the connection log.
    private AppConnectionLogDlg Open(string strPassports)
    {
        string data = Path.Combine(m_Root, "data");
        Directory.CreateDirectory(data);
        File.WriteAllText(Path.Combine(data, "Passports.txt"), strPassports);
        EngineHost.Reset();
        EngineHost.SetDataFolder(data);
        EngineHost.CreateStart(typeof(AppMainScene));
        Pump(() => AppManager.Instance.appNetwork.IsConnected());
        AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.ConnectionLogDlg);
        return (AppConnectionLogDlg)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.ConnectionLogDlg);
    }

    private static void Pump(Func<bool> done)
    {
        // Runs up to 300 frames of 0.03 s with a 10 ms sleep after each, and does not assert when
        // it runs out, so each test makes its own checks; one more frame always runs after the
        // loop.
        for (int i = 0; i < 300 && !done(); i++)
        {
            EngineHost.Frame(0.03f);
            Thread.Sleep(10);
        }
        EngineHost.Frame(0.03f);
    }

    private static string[] Rows(AppConnectionLogDlg dlg)
    {
        return dlg.contentNode.GetComponentsInChildren<AppConnectionLogItem>().Select(item => item.serverName.text).ToArray();
    }

    [Fact]
    public void RecordsShowNewestFirstUnderDaySeparatorsAndAreSaved()
    {
        AppConnectionLogDlg dlg = Open("player01\n");
        Pump(() => Rows(dlg).Length == 3);

        // Newest first: today 9:00 "Server 1", today 8:00 on the web channel shown as "主站", then
        // yesterday "Server 2".
        Assert.Equal(new[] { "Server 1", "主站", "Server 2" }, Rows(dlg));
        // When today is January 1, yesterday falls in the previous year, and the test expects one
        // more separator.
        int nYears = m_Today.AddDays(-1).Year < m_Today.Year ? 1 : 0;
        Assert.Equal(2 + nYears, dlg.contentNode.GetComponentsInChildren<AppConnectionLogSpliter>().Length);
        string xml = File.ReadAllText(Path.Combine(m_Root, "data", "default", "player01", "LoginRecord.xml"));
        // All three records are saved to the passport's LoginRecord.xml under
        // data/default/player01.
        Assert.Equal(3, Regex.Matches(xml, "<record>").Count);
    }

    [Fact]
    public void PassportWithNoRecordShowsNoRecord()
    {
        AppConnectionLogDlg dlg = Open("nobody\n");
        Pump(() => dlg.noRecord.activeSelf);

        Assert.True(dlg.noRecord.activeSelf);
        Assert.Empty(Rows(dlg));
    }
}
