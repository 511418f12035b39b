/*
 * Checks the safety notices and the update check that the program runs at start. The constructor
 * writes the host's notice table, with a notice for player01 timed now and one for another
 * passport a minute earlier, plus an update folder with notes and a 20000-byte package. Start
 * writes version.txt with BinVersion 2 and the chosen ForceUpdate flag, starts the host, loads a
 * config with only the app port and the version URL, binds player01 on a fresh data folder and
 * pumps until the update dialog shows the notes. Dispose needs Start to have run first, because
 * m_Host is only set there.
 */
using System;
using System.IO;
using System.Threading;
using AppLogic;
using MyGUI.CommonDlg;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NoticeAndUpdateTests : IDisposable
{
    private readonly string m_ServerData = Directory.CreateTempSubdirectory("notice-srv").FullName;
    private ServerHost m_Host;

    public NoticeAndUpdateTests()
    {
        // Notice times are Unix seconds based on now, so player01's notice falls under today's
        // separator.
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        File.WriteAllLines(Path.Combine(m_ServerData, "Notices.txt"), new[]
        {
            "secure\t" + now + "\tplayer01\tNotifyType_Bind\t手机",
            "secure\t" + (now - 60) + "\tsomeone\tNotifyType_lockGame\t",
        });
        Directory.CreateDirectory(Path.Combine(m_ServerData, "update"));
        File.WriteAllText(Path.Combine(m_ServerData, "update", "notes.txt"), "what is new");
        // 20000 zero bytes; the download test checks the saved file has exactly this length.
        File.WriteAllBytes(Path.Combine(m_ServerData, "update", "app.apk"), new byte[20000]);
    }

    public void Dispose()
    {
        EngineHost.Reset();
        m_Host.Stop();
        Singleton<GameContents>.Instance.commonConfig.Load(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Config", "CommonConfig.txt")));
    }

    // Starts the servers and the program, which checks for an update and asks for the notices.
    private void Start(string strForceUpdate)
    {
        File.WriteAllText(Path.Combine(m_ServerData, "update", "version.txt"),
            "BinVersion=2\nResVersion=1\nForceUpdate=" + strForceUpdate + "\nPackageUrl=app.apk\nDocumentUrl=notes.txt\nResDocumentUrl=notes.txt\n");
        m_Host = ServerHost.Start(m_ServerData, 0, 0);
        Singleton<GameContents>.Instance.commonConfig.Load("AppServerPort=" + m_Host.App.Port + "\nURL_Version=http://127.0.0.1:" + m_Host.Web.Port + "/update/version.txt");
        string data = Directory.CreateTempSubdirectory("notice").FullName;
        File.WriteAllText(Path.Combine(data, "Passports.txt"), "player01\n");
        EngineHost.Reset();
        EngineHost.SetDataFolder(data);
        EngineHost.CreateStart(typeof(AppMainScene));
        // The served BinVersion 2 counts as newer, so the update dialog opens, and its notes being
        // filled marks the end of the check.
        Pump(() => GuiCommonDlg.Instance.dlgAudoUpdate.TxtDocument.text != "");
    }

    private static void Pump(Func<bool> done)
    {
        // Returns without failing when the 500 frames run out; the asserts that follow catch a
        // timeout.
        for (int i = 0; i < 500 && !done(); i++)
        {
            EngineHost.Frame(0.03f);
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void NoticeRowTappedBecomesRead()
    {
        Start("0");
        GameObject badge = UnityEngine.Object.FindObjectOfType<AppLogic.MainScene.Common.GuiMainTopPanel>().imgNoticeFlag.gameObject;
        // The badge on the main top panel lights up once player01's notice has arrived.
        Pump(() => badge.activeSelf);
        AppMainScene.ShowAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.SafetyNoticeDlg, null, AppMainScene.EnumSubDlgAppCommon.MaxIndex, false);
        EngineHost.Frame(0.03f);

        // Today's separator, then the one notice of player01.
        Assert.Equal(2, Singleton<AppManager>.Instance.safetyNoticeData.RowCount);
        SafetyNoticeItem[] rows = AppMainScene.GetAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.SafetyNoticeDlg).GetComponentsInChildren<SafetyNoticeItem>();
        Assert.Equal("今天", rows[0].TimeSplite_UnRead.text);
        Assert.Equal("绑定通知（未读）", rows[1].mTitle_UnRead.text);
        // The passport is shown masked as pl****01.
        Assert.Equal("通行证pl****01已绑定手机", rows[1].mText_UnRead.text);

        // Tapping the unread row switches it to its read panel with the plain title and turns off
        // the badge.
        rows[1].OnPointerClick(null);
        Assert.True(rows[1].tfReadPanel.gameObject.activeSelf);
        Assert.False(rows[1].tfUnReadPanel.gameObject.activeSelf);
        Assert.Equal("绑定通知", rows[1].mTitle.text);
        Assert.False(badge.activeSelf);
    }

    [Fact]
    public void NewerVersionOpensTheNotesAndIgnoreStoresIt()
    {
        Start("0");
        AutoUpdateWnd dlg = GuiCommonDlg.Instance.dlgAudoUpdate;
        Assert.Equal("what is new", dlg.TxtDocument.text);
        dlg.BtnIgnore();
        Assert.False(dlg.gameObject.activeSelf);
        // Ignoring stores the version "2" under IgnoreVersion0 in PlayerPrefs.
        Assert.Equal("2", PlayerPrefs.GetString("IgnoreVersion0"));
    }

    [Fact]
    public void ForcedUpdateRefusesIgnore()
    {
        Start("1");
        AutoUpdateWnd dlg = GuiCommonDlg.Instance.dlgAudoUpdate;
        // With ForceUpdate 1, ignore leaves the dialog open, shows string 30168 in a tip and
        // stores nothing.
        dlg.BtnIgnore();
        Assert.True(dlg.gameObject.activeSelf);
        Assert.Equal(ND.GET_STR(30168u), GuiCommonDlg.Instance.dlgTip.txtMsg.text);
        Assert.False(PlayerPrefs.HasKey("IgnoreVersion0"));
    }

    [Fact]
    public void PackageDownloadReachesFullAndIsHandedToTheInstaller()
    {
        Start("0");
        AppMainScene.ShowAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.AutoUpdateProcessDlg, null, AppMainScene.EnumSubDlgAppCommon.MaxIndex, false);
        AutoUpdateProcessWnd wnd = (AutoUpdateProcessWnd)AppMainScene.GetAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.AutoUpdateProcessDlg);
        string file = Path.Combine(Application.temporaryCachePath, "app.exe");

        TextWriter stdout = Console.Out;
        StringWriter log = new StringWriter();
        // Console output is captured to see the installer call; the window closing marks the end
        // of the download.
        Console.SetOut(log);
        wnd.StartDownPackage(file);
        Pump(() => !wnd.gameObject.activeSelf);
        Console.SetOut(stdout);

        // The progress slider ends at exactly 1.
        Assert.Equal(1f, wnd.m_nSlider.value);
        Assert.Equal(20000, new FileInfo(file).Length);
        Assert.Contains("installApk " + file, log.ToString());
    }
}
