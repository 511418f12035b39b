/*
 * Drives the Info window's site and forum pages end to end against a local server host on free
 * ports, with the shipped common config rewritten to reach it. Each test calls Start, which resets
 * the engine onto a fresh temporary data folder, writes the bound passport, starts the main scene
 * and pumps frames until the app is connected and the site's home page is on screen. Pump, Click
 * and Field reach UI state by reflection, so they depend on the exact public member names of the
 * game's windows. Dispose reloads the unmodified config so later classes see the shipped ports
 * again.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using AppLogic;
using Base.Passport99;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Classes in the Engine collection do not run in parallel, because they share the engine and the
/// config singletons.
/// </summary>
[Collection("Engine")]
public class InfoTests : IDisposable
{
    private readonly ServerHost m_Host;

    // The servers stand-in on free ports over its shipped data, the common config pointed at them.
    public InfoTests()
    {
        // Port 0 for both servers lets the host choose free ports; the relative path climbs from
        // the build output folder to the shipped server data.
        m_Host = ServerHost.Start(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/Servers/data"), 0, 0);
        // Only the literal ":17080" and the "AppServerPort=17000" entry are swapped for the host's
        // real ports, so the config file must keep those exact forms.
        Singleton<GameContents>.Instance.commonConfig.Load(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Config/CommonConfig.txt"))
            .Replace(":17080", ":" + m_Host.Web.Port).Replace("AppServerPort=17000", "AppServerPort=" + m_Host.App.Port));
    }

    public void Dispose()
    {
        EngineHost.Reset();
        m_Host.Stop();
        // Loading the file without the replacements puts the config back to its shipped values.
        Singleton<GameContents>.Instance.commonConfig.Load(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Config/CommonConfig.txt")));
    }

    // Starts the program as the player does with that passport bound; waits for the site's page.
    private static GUIBaseWindow Start(string strPassport)
    {
        EngineHost.Reset();
        // Every start gets a new, empty data folder, so nothing a previous start in the same test
        // saved on the client is read back.
        EngineHost.SetDataFolder(Directory.CreateTempSubdirectory("info").FullName);
        // Written after SetDataFolder, so the file lands in the folder that was just set.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "Passports.txt"), strPassport);
        EngineHost.CreateStart(typeof(AppMainScene));
        Pump(() => Singleton<AppManager>.Instance.appNetwork.IsConnected() && EngineHost.Dump().Contains("官网首页"));
        return AppMainScene.GetDlg(AppMainScene.EnumSubDlg.InfoDlg);
    }

    private static void Pump(Func<bool> done)
    {
        // At most 500 frames of 1/30 s each, with a 5 ms sleep between them that gives network and
        // web work time to deliver.
        for (int i = 0; i < 500 && !done(); i++)
        {
            EngineHost.Frame(1f / 30);
            Thread.Sleep(5);
        }
        // On timeout the failure message is the whole screen dump.
        Assert.True(done(), EngineHost.Dump());
    }

    // What a button's click calls.
    private static void Click(Component target, string strMethod)
    {
        // Calls the named public parameterless method directly instead of going through the
        // button, so the test proves only what that method does; a wrong name makes GetMethod
        // return null and Invoke throw.
        target.GetType().GetMethod(strMethod).Invoke(target, null);
    }

    private static T Field<T>(Component owner, string strField)
    {
        // Reads a public instance field by name; the cast throws if the field is not a T.
        return (T)owner.GetType().GetField(strField).GetValue(owner);
    }

    [Fact]
    public void SiteBrowsesBackAndForth()
    {
        GUIBaseWindow info = Start("player01");
        GameObject back = Field<Button>(info, "btnPre").gameObject;
        // With no earlier page, the back button starts hidden.
        Assert.False(back.activeSelf);

        // A touch on the page's link.
        info.gameObject.GetComponentInChildren<UniWebView>().Load(new Uri(new Uri(Singleton<GameContents>.Instance.commonConfig.GetStrValue("URL_MYGW")), "news.html").ToString());
        // The news text must appear and back must become visible; clicking back then returns to
        // the home text and hides back again.
        Pump(() => EngineHost.Dump().Contains("服务器将于本周三维护") && back.activeSelf);
        Click(info, "BtnPreClick");
        Pump(() => EngineHost.Dump().Contains("欢迎来到官方网站") && !back.activeSelf);
    }

    [Fact]
    public void ForumAsksThePasswordOnceThenSignsInWithTheServersToken()
    {
        GUIBaseWindow info = Start("player01");
        Click(info, "BtnLtClick");
        PassPort99Login login = Singleton<PassPort99Login>.Instance;
        Pump(() => EngineHost.Dump().Contains("请输入通行证pl****01的密码") && !login.IsLoginInitThreadRunning);
        // After the prompt appears and the login init thread stops, one more frame lets the dialog
        // finish opening before it is looked up by type name.
        EngineHost.Frame(1f / 30);
        Component dlg = (Component)UnityEngine.Object.FindObjectOfType(EngineHost.FindType("GuiPassportLoginDlg"));
        InputField password = Field<InputField>(dlg, "edtPassWord");
        Button next = Field<Button>(dlg, "btnNext");
        // Next stays disabled while the password is empty.
        Assert.False(next.interactable);

        // Typing runs the field's change method, as the editor wires it: Next becomes interactable.
        EngineHost.Type(password, "wrong");
        Assert.True(next.interactable);
        Click(dlg, "BtnNextClick");
        Pump(() => EngineHost.Dump().Contains("登录失败：密码错误"));

        // After the wrong try the service asks for the code in its picture.
        EngineHost.Type(password, "secret01");
        Click(dlg, "BtnNextClick");
        Pump(() => Field<RectTransform>(dlg, "rtfCheckCodePanel").gameObject.activeSelf);
        // The session id read from the login singleton's private field is the key into SignIn's
        // private static table, which holds the picture code the service expects; both fields are
        // read by name.
        string strSession = (string)typeof(PassPort99Login).GetField("m_StrSession", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(login);
        ConcurrentDictionary<string, string> codes = (ConcurrentDictionary<string, string>)typeof(SignIn).GetField("s_Sessions", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        // With the code field empty, Next is disabled again even though a password is filled in.
        Assert.False(next.interactable);
        EngineHost.Type(Field<InputField>(dlg, "edtCheckCode"), codes[strSession]);
        Assert.True(next.interactable);
        Click(dlg, "BtnNextClick");
        Pump(() => EngineHost.Dump().Contains("当前用户：player01"));
        // A successful sign-in closes the login dialog.
        Assert.False(dlg.gameObject.activeSelf);

        // 153 left the token on the server: the next start signs the forum in with no password.
        info = Start("player01");
        Click(info, "BtnLtClick");
        Pump(() => EngineHost.Dump().Contains("当前用户：player01"));
        Assert.DoesNotContain("请输入通行证", EngineHost.Dump());
    }

    [Fact]
    public void ForumOfAPassportTheServiceLacksShowsTheErrorSignedOut()
    {
        // "nobody" is a passport the service does not have: the error shows in the common OK
        // dialog, and after OK the forum shows its signed-out user line.
        GUIBaseWindow info = Start("nobody");
        Click(info, "BtnLtClick");
        Pump(() => EngineHost.Dump().Contains("通行证不存在"));
        Click(MyGUI.CommonDlg.GuiCommonDlg.Instance.dlgOk, "BtnOkClick");
        Pump(() => EngineHost.Dump().Contains("当前用户：游客"));
    }
}
