/*
 * Covers small jobs of the started program against a local server host: answering the server's
 * device-info request, the landing window closing the common dialogs, version buttons filled from
 * a served server list, and the emoticon picker. The constructor writes a two-entry ServerList.xml
 * into the host's data folder, starts the host on free ports and loads a config holding only the
 * app port and the server-list URL; each test then starts the scene itself. Frames never fails on
 * its own, so a timeout shows up in the asserts that follow it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AppLogic;
using NetMsg;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MiscJobsTests : IDisposable
{
    private readonly string m_DataDir = Directory.CreateTempSubdirectory("misc").FullName;
    private readonly ServerHost m_Host;

    // The servers on free ports, serving their own server list, and the common config pointed at
    // them; the program is then started as the player does.
    public MiscJobsTests()
    {
        // The test only checks that the names North and South reach the first two buttons, in that
        // order.
        File.WriteAllText(Path.Combine(m_DataDir, "ServerList.xml"),
            "<ServerList><Version><ID>7</ID><Name>North</Name></Version><Version><ID>9</ID><Name>South</Name></Version></ServerList>");
        m_Host = ServerHost.Start(m_DataDir, 0, 0);
        EngineHost.Reset();
        // Resources load from the build output, which is also where Dispose reloads the shipped
        // config from.
        EngineHost.ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        EngineHost.SetDataFolder(Path.Combine(m_DataDir, "data"));
        // The config is replaced whole, so every other key is absent until Dispose loads the
        // shipped file.
        Singleton<GameContents>.Instance.commonConfig.Load("AppServerPort=" + m_Host.App.Port
            + "\nURL_ServerList=http://127.0.0.1:" + m_Host.Web.Port + "/ServerList.xml");
    }

    public void Dispose()
    {
        EngineHost.Reset();
        m_Host.Stop();
        Singleton<GameContents>.Instance.commonConfig.Load(ResManager.LoadAsset<TextAsset>("Config/CommonConfig.txt").text);
    }

    private static void Frames(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            EngineHost.Frame(0.05f);
            Thread.Sleep(10);
        }
    }

    [Fact]
    public void ServersDeviceInfoRequestIsAnsweredWithTheDevicesModel()
    {
        MsgSynDeviceInfo answer = null;
        // The handler for message 150 keeps what the client sends; the test waits for it after the
        // scene starts.
        m_Host.App.On<MsgSynDeviceInfo>(150, (client, msg) => answer = msg);
        EngineHost.CreateStart(typeof(AppMainScene));
        Frames(() => answer != null);

        Assert.Equal(SystemInfo.deviceModel, answer.deviceModel);
        Assert.Equal(SystemInfo.operatingSystem, answer.deviceOS);
    }

    [Fact]
    public void LandingClosesTheCommonDialogsAndItsButtonAsksForLoginDlg()
    {
        EngineHost.CreateStart(typeof(AppMainScene));
        ND.ShowOk("open");
        AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.AppLoginDlg2);
        // Showing the landing window hides the OK dialog opened just before it.
        Assert.False(MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgOk.gameObject.activeSelf);

        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        // Console output is captured only around the click and is restored in finally, so a
        // failing invoke does not leave it redirected.
        Console.SetOut(log);
        try
        {
            // What the landing's button calls (the class is internal to the game assembly).
            GUIBaseWindow landing = AppMainScene.GetDlg(AppMainScene.EnumSubDlg.AppLoginDlg2);
            landing.GetType().GetMethod("OnBtnLoginClick").Invoke(landing, null);
        }
        finally
        {
            Console.SetOut(console);
        }
        // The test checks only the line logged for a login window that this build does not have.
        Assert.Contains("Window LoginDlg is not part of this build", log.ToString());
    }

    [Fact]
    public void VersionButtonsCarryTheNamesOfTheServedList()
    {
        EngineHost.CreateStart(typeof(AppMainScene));
        AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GameChooseServerVersion);
        ServerDialogStep1b dlg = (ServerDialogStep1b)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.GameChooseServerVersion);
        // The list arrives over HTTP after the window opens, so the test waits for the first
        // button's name.
        Frames(() => dlg.buttonList[0].nameText.text == "North");

        Assert.Equal(new[] { "North", "South" }, dlg.buttonList.Take(2).Select(b => b.nameText.text));
    }

    [Fact]
    public void ChosenEmoticonReachesDelegateActionWithItsCode()
    {
        // The picker is started on its own, without the main scene; one frame then builds its
        // items.
        GUIEmotion picker = EngineHost.CreateStart(typeof(GUIEmotion)).GetComponent<GUIEmotion>();
        List<string> chosen = new List<string>();
        picker.delegateAction = chosen.Add;
        EngineHost.Frame(0.05f);

        ChatEmotionItem[] items = picker.viewRectTransform.GetComponentsInChildren<ChatEmotionItem>();
        // Eight items; the fourth, at index 3, hands the code "#03" to delegateAction.
        Assert.Equal(8, items.Length);
        items[3].OnClick();
        Assert.Equal(new[] { "#03" }, chosen);
    }
}
