/*
 * Runs the passport unbind window in the engine host. The test requests a code and reads the
 * six-digit code that the native core prints to standard output. It first enters a different code
 * and expects the error dialog, with the window still open and no recheck flag stored. It then
 * enters the right code and expects the tip dialog, plus a NEED_CHECK_AGAIN_KEY flag of 1 for the
 * passport.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using AppLogic;
using AppLogic.MainScene.AppSafetyCheck;
using CppMsg;
using MyGUI.CommonDlg;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Engine")]
public class UnbindTests : IDisposable
{
    public void Dispose()
    {
        EngineHost.Reset();
    }

    [Fact]
    public void WrongCodeShowsTheErrorAndTheRightCodeUnbinds()
    {
        string data = Directory.CreateTempSubdirectory("unbind").FullName;
        File.WriteAllText(Path.Combine(data, "Passports.txt"), "player01 PassportState_Enable 13800001234\n");
        EngineHost.Reset();
        EngineHost.SetDataFolder(data);
        EngineHost.CreateStart(typeof(AppMainScene));
        EngineHost.Frame(0.03f);

        CppMsgStrInfo info = new CppMsgStrInfo();
        info.infos.AddRange(new[] { "player01", "13800001234" });
        AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.PassportUnbindDlg, info);
        GUIBaseWindow wnd = AppMainScene.GetDlg(AppMainScene.EnumSubDlg.PassportUnbindDlg);
        // The field and the click handlers are reached by reflection, by name, so renaming them in
        // the window class breaks this test only at run time.
        InputField edtVeriCode = (InputField)wnd.GetType().GetField("edtVeriCode").GetValue(wnd);
        Action<string> click = name => wnd.GetType().GetMethod(name).Invoke(wnd, null);

        // The code arrives as a text message, which the native core prints.
        TextWriter stdout = Console.Out;
        StringWriter sms = new StringWriter();
        Console.SetOut(sms);
        click("BtnGetVeriCodeClick");
        // Standard output is restored right after the click, so only that call's output is
        // captured.
        Console.SetOut(stdout);
        EngineHost.Frame(0.03f);
        // If no match is found, code is an empty string, and the later steps fail.
        string code = Regex.Match(sms.ToString(), @"验证码 (\d{6})").Groups[1].Value;
        string key = PassportExamDataManager.NEED_CHECK_AGAIN_KEY + "player01";

        // Picks a six-digit code that is certain to differ from the real one.
        EngineHost.Type(edtVeriCode, code == "000000" ? "111111" : "000000");
        click("BtnOkClick");
        EngineHost.Frame(0.03f);
        Assert.Equal("解除绑定失败：验证码错误", GuiCommonDlg.Instance.dlgOk.txtMsg.text);
        Assert.True(wnd.gameObject.activeInHierarchy);
        // A wrong code must not store the recheck flag.
        Assert.False(PlayerPrefs.HasKey(key));

        EngineHost.Type(edtVeriCode, code);
        click("BtnOkClick");
        EngineHost.Frame(0.03f);
        Assert.Equal("已解除手机绑定", GuiCommonDlg.Instance.dlgTip2.txtMsg.text);
        Assert.Equal(1, PlayerPrefs.GetInt(key));
    }
}
