/*
 * Drives the novel panel, its downloads and the reader against a local host serving a copy of the
 * shipped server data, so tests can delete or re-date server files without touching the originals.
 * The constructor copies the data, points the novel title and cover URLs at the host, starts the
 * scene on a fresh client folder, opens the novel panel through the Info window's method found by
 * reflection, and waits until two titles and a known text are shown. OpenReader builds on
 * Downloaded, which downloads novel 101 to the end; OpenReader then opens it from its tile. Pump
 * returns without failing when its 500 frames run out, so the asserts after each wait report a
 * timeout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AppLogic;
using AppLogic.MainScene.Novel;
using AppLogic.Novel;
using MyGUI.GUICtrl;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class NovelTests : IDisposable
{
    private readonly string m_ServerData = Directory.CreateTempSubdirectory("novelsrv").FullName;
    private readonly string m_ClientData = Directory.CreateTempSubdirectory("novel").FullName;
    private readonly ServerHost m_Host;
    private readonly GameObject m_Panel;

    // The servers stand-in on free ports over a copy of its novels; the program started as the player
    // does, its novel web addresses pointed at that server; the novel panel opened from the Info window.
    public NovelTests()
    {
        string shipped = Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/Servers/data");
        foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(m_ServerData, Path.GetRelativePath(shipped, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        m_Host = ServerHost.Start(m_ServerData, 0, 0);
        string url = "http://127.0.0.1:" + m_Host.Web.Port;
        // URL_NOVEL holds the {0}, {1} and {2} placeholders for account, time and sign; covers are
        // requested under /novelimg/.
        Singleton<GameContents>.Instance.commonConfig.Load("URL_NOVEL=" + url + "/novel?account={0}&time={1}&sign={2}\nURL_NovelImg=" + url + "/novelimg/");
        EngineHost.SetDataFolder(m_ClientData);
        EngineHost.CreateStart(typeof(AppMainScene));
        // The Info window class is looked up by full name in the game assembly, and its BtnXsClick
        // is invoked on the live instance to open the novel panel.
        Type infoDlg = typeof(AppMainScene).Assembly.GetType("AppLogic.MainScene.Info.GuiInfoDlg");
        infoDlg.GetMethod("BtnXsClick").Invoke(UnityEngine.Object.FindObjectOfType(infoDlg), null);
        m_Panel = UnityEngine.Object.FindObjectOfType<GUINovelPanel>().gameObject;
        Pump(() => Titles().Length == 2 && EngineHost.Dump().Contains("茶馆闲谈"));
    }

    public void Dispose()
    {
        EngineHost.Reset();
        m_Host.Stop();
        Singleton<GameContents>.Instance.commonConfig.Load(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Config/CommonConfig.txt")));
    }

    private static NovelTitle[] Titles()
    {
        // novelTitles can be null before the first reply, so an empty list stands in for it.
        return (Singleton<AppManager>.Instance.novelData.novelTitles ?? new System.Collections.Generic.List<NovelTitle>()).ToArray();
    }

    private static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            EngineHost.Frame(1f / 30);
            Thread.Sleep(5);
        }
    }

    private NovelTitle Downloaded()
    {
        // First throws if novel 101's tile is not there yet.
        GUINovelItemCellView tile = m_Panel.GetComponentsInChildren<GUINovelItemCellView>().First(t => t.itemInfo != null && t.itemInfo.uNID == 101);
        bool bFinished = false;
        // The listener stays registered after this call, so each call adds one more.
        MessageHelper.AddListener<uint, ushort>(MessageName.NovelDownloadFinish, (nid, type) => bFinished = true);
        tile.BtnDownClick();
        Pump(() => bFinished);
        return tile.itemInfo;
    }

    [Fact]
    public void PanelShowsTheServersNovels()
    {
        string screen = EngineHost.Dump();
        Assert.Contains("山城旧事", screen);
        Assert.Contains("林青", screen);
        Assert.Contains("茶馆闲谈", screen);
        // The titles are kept with 102 before 101.
        Assert.Equal(new uint[] { 102, 101 }, Titles().Select(t => t.uNID));
    }

    [Fact]
    public void DownloadWritesChaptersAndMarksTheNovel()
    {
        NovelTitle title = Downloaded();
        // Chapters are saved in a NovelData/<id>_<type> folder, one file per episode and chapter,
        // for example 1_2.txt.
        string dir = Path.Combine(m_ClientData, "NovelData/101_1");
        Assert.Equal("　　山城的客栈只有一盏灯，掌柜的正在拨算盘。\n　　他抬头看了一眼来客，又低头算他的账。\n", File.ReadAllText(Path.Combine(dir, "1_2.txt")));
        Assert.True(File.Exists(Path.Combine(dir, "2_3.txt")));
        Assert.True(title.bHadDownLoad);
        Assert.False(title.bCanDownLoad);
        // The downloaded flag is also written to Novel_title.xml.
        Assert.Contains("<haddownload>True</haddownload>", File.ReadAllText(Path.Combine(m_ClientData, "NovelData/Novel_title.xml")));
    }

    [Fact]
    public void ChangedChapterMakesADownloadedNovelDownloadable()
    {
        NovelTitle title = Downloaded();
        int received = 0;
        Action<bool, uint, ushort> counter = (ok, nid, type) => received++;
        MessageHelper.AddListener(MessageName.NovelContentReceived, counter);
        // The first check, with the server files unchanged, leaves bCanDownLoad false.
        NovelRequestManager.GetInstance().CheckContentsUpdate(title);
        Pump(() => received > 0);
        Assert.False(title.bCanDownLoad);

        // Moving one chapter's write time five minutes ahead makes the next check report a change
        // and mark the novel downloadable again.
        File.SetLastWriteTimeUtc(Path.Combine(m_ServerData, "Novels/101_1/1_2.txt"), DateTime.UtcNow.AddMinutes(5));
        NovelRequestManager.GetInstance().CheckContentsUpdate(title);
        Pump(() => title.bCanDownLoad);
        Assert.True(title.bCanDownLoad);
    }

    // The downloaded novel 101 opened from its tile.
    private GUINovelReaderDlg OpenReader()
    {
        NovelTitle title = Downloaded();
        // The tile is matched by reference to the title object that Downloaded returned.
        m_Panel.GetComponentsInChildren<GUINovelItemCellView>().First(t => t.itemInfo == title).OnClickHandler();
        return UnityEngine.Object.FindObjectOfType<GUINovelReaderDlg>();
    }

    [Fact]
    public void ReaderShowsTheFirstChapterAndTheChapterList()
    {
        GUINovelReaderDlg reader = OpenReader();
        Assert.StartsWith("　　清晨的雾从江面上漫过来", reader.txtContent.text);
        string screen = EngineHost.Dump();
        // The current chapter is highlighted with a colour tag in the chapter list.
        Assert.Contains("<color=#FF8C00FF>第一章 渡口</color>", screen);
        Assert.Contains("第二章 客栈", screen);
        Assert.Contains("第二卷 雨夜", screen);

        // After Clear, the chapter title lookup returns an empty string instead of failing.
        AppManager.Get().novelData.Clear();
        Assert.Equal(string.Empty, AppManager.Get().novelData.GetNovelChapterTitle(101, 1, 1, 1));
    }

    [Fact]
    public void TappedChapterIsAskedForAndSavedAndReturnRestoresBrightness()
    {
        GUINovelReaderDlg reader = OpenReader();
        // The brightness from before the reader changed it, to compare with after return.
        float stored = BrightnessPlugin.getBrightness();
        reader.BtnSettingClick();
        UnityEngine.Object.FindObjectOfType<BrightnessSlider>().DoValueChange(0.9f);
        // With the saved 1_2.txt deleted, tapping the second chapter has to fetch it from the
        // server again.
        File.Delete(Path.Combine(m_ClientData, "NovelData/101_1/1_2.txt"));
        reader.GetComponentsInChildren<GUINovelReadContentItemCellView>()[1].OnClickedHandler();
        Pump(() => reader.txtContent.text.Length > 0);
        Assert.StartsWith("　　山城的客栈", reader.txtContent.text);
        NovelProgressData progress = AppManager.Get().novelData.LoadProgressData(101, 1);
        // Reading that chapter stores progress as episode 1, chapter 2.
        Assert.Equal((1u, 2u), (progress.uEpisode, progress.uChapter));

        reader.BtnReturnClick();
        // Returning restores the earlier brightness, closes the reader and leaves the Info window
        // on screen.
        Assert.Equal(stored, BrightnessPlugin.getBrightness());
        Assert.DoesNotContain("NovelReaderDlg", EngineHost.Dump());
        Assert.Contains("InfoDlg", EngineHost.Dump());
    }

    [Fact]
    public void FontSizeChangeAppliesToTheText()
    {
        GUINovelReaderDlg reader = OpenReader();
        reader.BtnSettingClick();
        // Size option 3 gives font size 40, and the size is saved to Setting.xml under
        // default/Novel.
        UnityEngine.Object.FindObjectOfType<AppLogic.MainScene.Novel.GuiNovelSettingDlg>().BtnFontSizeClick(3);
        Assert.Equal(40, reader.txtContent.fontSize);
        Assert.Contains("<fontsize>40</fontsize>", File.ReadAllText(Path.Combine(m_ClientData, "default/Novel/Setting.xml")));
    }

    [Fact]
    public void FailedRequestsAreReportedAndNotKept()
    {
        bool? titles = null;
        MessageHelper.AddListener<bool>(MessageName.NovelTitleReceived, ok => titles = ok);
        // With Novels.txt gone from the server, the title request fails and reports false.
        File.Delete(Path.Combine(m_ServerData, "Novels.txt"));
        NovelRequestManager.GetInstance().PostTitlesRequest();
        Pump(() => titles != null);
        Assert.False(titles);

        int covers = 0;
        MessageHelper.AddListener<Texture2D>(MessageName.NovelCoverImageReceived, tex => covers++);
        var load = NovelRequestManager.GetInstance().GetNovelCoverImageRemote(new NovelTitle { uNID = 9, usType = 1, strImgURL = "none.png" });
        // The coroutine is stepped by hand with MoveNext; a missing image raises no cover message
        // and writes no img.bin.
        while (load.MoveNext())
        {
            Thread.Sleep(5);
        }
        Assert.Equal(0, covers);
        Assert.False(File.Exists(Path.Combine(m_ClientData, "NovelData/9_1/img.bin")));
    }

    // Stopped while its last missing chapter is asked for, the download ends once.
    [Fact]
    public void StoppedDownloadFinishesOnce()
    {
        string dir = Path.Combine(m_ClientData, "NovelData/101_1");
        Directory.CreateDirectory(dir);
        // Chapters 1_1 and 1_2 already exist, so only the remaining ones are requested.
        File.WriteAllText(Path.Combine(dir, "1_1.txt"), "a");
        File.WriteAllText(Path.Combine(dir, "1_2.txt"), "b");
        int finished = 0;
        MessageHelper.AddListener<uint, ushort>(MessageName.NovelDownloadFinish, (nid, type) => finished++);
        Action<bool, uint, ushort> stop = null;
        // The listener removes itself on its first call and stops the download for that novel
        // while a chapter request is still outstanding.
        stop = (ok, nid, type) =>
        {
            MessageHelper.RemoveListener(MessageName.NovelContentReceived, stop);
            NovelDownLoadMgr.GetInstance().StopDownLoad(nid, type);
        };
        MessageHelper.AddListener(MessageName.NovelContentReceived, stop);
        m_Panel.GetComponentsInChildren<GUINovelItemCellView>().First(t => t.itemInfo.uNID == 101).BtnDownClick();
        Pump(() => finished > 0);
        int frames = 0;
        // Ten more frames, so that a second finish, if one came, would be counted.
        Pump(() => frames++ == 10);
        Assert.Equal(1, finished);
    }

    [Fact]
    public void RecycledTilesShowOnlyTheirBooks()
    {
        GUINovelItemCellView tile = m_Panel.GetComponentsInChildren<GUINovelItemCellView>()[0];
        NovelTitle book = tile.itemInfo;
        // Waits until the first tile's cover is cached on disk, so its own image can load at once.
        Pump(() => File.Exists(Path.Combine(m_ClientData, "NovelData/CoverImg", book.strImgURL)));
        bool replied = false;
        ManualResetEventSlim gate = new ManualResetEventSlim();
        // The reply for late.png is held at the gate for up to 5 seconds, until the tile has shown
        // its own cover again.
        m_Host.Web.OnPath("/novelimg/late.png", c =>
        {
            gate.Wait(5000);
            WebServer.Reply(c, 200, File.ReadAllBytes(Path.Combine(m_ServerData, "novelimg/101.png")));
            replied = true;
        });
        // The tile is set to a book with the late cover and straight back, so the late reply
        // arrives for a tile that no longer shows that book.
        tile.SetData(new NovelTitle { uNID = 9, usType = 1, strImgURL = "late.png" }, false);
        tile.SetData(book, false);
        Pump(() => tile.img.sprite.name.EndsWith(book.strImgURL));
        gate.Set();
        Pump(() => replied);
        // Time for the late reply to be handled, then three frames, after which the tile must
        // still show its own book's cover.
        Thread.Sleep(500);
        int frames = 0;
        Pump(() => frames++ == 3);
        Assert.EndsWith(book.strImgURL, tile.img.sprite.name);

        GUINovelItemsLineCellView row = tile.transform.parent.GetComponent<GUINovelItemsLineCellView>();
        NovelTitle[] titles = Titles();
        // A row given three titles and then two ends with only two tiles.
        row.SetData(new List<NovelTitle> { titles[0], titles[1], titles[0] }, true);
        row.SetData(titles.ToList(), false);
        Assert.Equal(2, row.GetComponentsInChildren<GUINovelItemCellView>().Length);
    }
}
