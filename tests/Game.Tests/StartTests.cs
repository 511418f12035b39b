/*
 * Starts AppMainScene in the test engine host, using a temporary copy of the shipped resources,
 * and checks window switching and passport loading. Two window prefabs are replaced by stub files
 * whose text is StartTestWindow. That class records each Init, Flush and Leave call the window
 * manager makes. Start builds the temporary folders, resets the host, points it at those folders,
 * creates the scene and runs one frame. Dispose resets the host and restores the resources root.
 * Because both classes are in the Engine collection, they do not run in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AppLogic;
using AppLogic.MainScene.Passport;
using CppMsg;
using UnityEngine;
using Xunit;

// Stands for a window in the test's resources folder: records what the window manager calls on it.
public class StartTestWindow : GUIBaseWindow
{
    /// <summary>
    /// The order of entries is what the tests compare, so each override must append exactly one
    /// entry.
    /// </summary>
    public List<string> calls = new List<string>();

    public override void Init(CppMsgStrInfo initInfo, bool bIsReturn)
    {
        calls.Add("Init " + bIsReturn);
    }

    public override void Flush()
    {
        calls.Add("Flush");
    }

    public override void Leave()
    {
        calls.Add("Leave");
    }
}

[Collection("Engine")]
public class StartTests : IDisposable
{
    /// <summary>
    /// Captured at construction so that Dispose can restore the root that Start overwrites.
    /// </summary>
    private readonly string m_DefaultResources = EngineHost.ResourcesRoot;

    public void Dispose()
    {
        EngineHost.Reset();
        EngineHost.ResourcesRoot = m_DefaultResources;
    }

    // Starts the program as the player does, with the shipped resources except two windows, and
    // the given passports in the data folder.
    private static void Start(string strPassports)
    {
        // A new GUID-named folder on each call keeps runs apart. File.Copy does not overwrite, so
        // it would throw if a target file already existed.
        string root = Path.Combine(Path.GetTempPath(), "StartTests" + Guid.NewGuid().ToString("N"));
        string resources = Path.Combine(root, "Resources");
        string shipped = Path.Combine(AppContext.BaseDirectory, "Resources");
        foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(resources, Path.GetRelativePath(shipped, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        foreach (string prefab in new[] { "Info/InfoDlg.prefab", "Login/AppLoginDlg2.prefab" })
        {
            string target = Path.Combine(resources, "Prefab/GUI/AppMainScene", prefab);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            // These files are written after the copy, so they replace the shipped InfoDlg and
            // AppLoginDlg2 prefabs.
            File.WriteAllText(target, "StartTestWindow\n");
        }
        Directory.CreateDirectory(Path.Combine(root, "data"));
        // Each line holds a passport name, optionally followed by further fields such as a state.
        // The first line, player01, becomes the current passport.
        File.WriteAllText(Path.Combine(root, "data", "Passports.txt"), strPassports);

        // Clears whatever a previous test left in the host before the new paths are set.
        EngineHost.Reset();
        EngineHost.ResourcesRoot = resources;
        EngineHost.SetDataFolder(Path.Combine(root, "data"));
        EngineHost.CreateStart(typeof(AppMainScene));
        // One frame lets the scene start and open its first window before the test inspects it.
        EngineHost.Frame(0.03f);
    }

    [Fact]
    public void InfoDlgComesFirstAndWindowsSwitchAndReturn()
    {
        Start("player01\nsecond PassportState_UnValid\n");
        StartTestWindow info = (StartTestWindow)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.InfoDlg);
        // On first show, Init gets bIsReturn false and is followed by Flush.
        Assert.Equal(new[] { "Init False", "Flush" }, info.calls);
        Assert.True(info.gameObject.activeInHierarchy);

        // A member whose window is not in this build leaves the current window up.
        AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.LoginDlg);
        Assert.True(info.gameObject.activeInHierarchy);

        AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.AppLoginDlg2);
        StartTestWindow second = (StartTestWindow)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.AppLoginDlg2);
        // Switching away calls Leave on the old window and deactivates it. The new window receives
        // Init False and then Flush.
        Assert.Equal(new[] { "Init False", "Flush", "Leave" }, info.calls);
        Assert.False(info.gameObject.activeInHierarchy);
        Assert.Equal(new[] { "Init False", "Flush" }, second.calls);

        second.BtnReturnClick();
        Assert.Equal("Leave", second.calls[2]);
        // Returning re-initialises InfoDlg with bIsReturn true. Indexes 3 and 4 follow its earlier
        // Init, Flush and Leave.
        Assert.Equal(new[] { "Init True", "Flush" }, info.calls.GetRange(3, 2));
        Assert.True(info.gameObject.activeInHierarchy);
    }

    [Fact]
    public void BoundPassportsComeFromTheNativeCore()
    {
        Start("player01\nsecond PassportState_UnValid\n");
        PassportInfoMgr mgr = Singleton<PassportInfoMgr>.Instance;
        // Both lines of the data file count as bound, including the one marked
        // PassportState_UnValid.
        Assert.Equal(2, mgr.GetBingPassportCount());
        Assert.Equal("player01", mgr.GetCurrPassportName());
        Assert.Equal(CppMsgPassportInfo.PassportState.PassportState_UnValid, mgr.GetInfo("second").state);
        // For the eight-character player01, the middle four characters are shown as asterisks.
        Assert.Equal("pl****01", PassportInfoMgr.TransForShow("player01"));
    }
}
