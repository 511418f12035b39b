/*
 * Exercises the market booth browser in one logged-in game session that the whole class shares
 * through the LoggedIn fixture. Open shows the main window, then opens the market window with a
 * QueryBooth command and waits until the current booth and both neighbours are loaded. Current is
 * the last child of the panel's node container, which is the booth view on top. Swipe and the
 * tap-then-drag test feed pointer positions frame by frame through EngineHost. Because the session
 * is shared, each test opens its own booth first, and changes such as favourites or the edited
 * booth table stay in place for the tests after it.
 */
using System;
using System.IO;
using System.Linq;
using AppLogic;
using GameLogic.Market;
using MyGUI.CommonDlg;
using UnityEngine;
using Xunit;

// One session for the class: the booth browser is made once per scene, as in the program.
[Collection("Engine")]
public class MarketTests : IClassFixture<MarketTests.LoggedIn>
{
    /// <summary>
    /// Logs in once for the class and disposes the session after its last test.
    /// </summary>
    public class LoggedIn : IDisposable
    {
        public readonly GameSession Game = new GameSession();

        public LoggedIn()
        {
            Game.Login(10001, 12345);
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    private readonly GameSession m_Game;

    public MarketTests(LoggedIn fixture)
    {
        m_Game = fixture.Game;
    }

    private static GUIBoothPanel Panel
    {
        get { return ((GUIBoothDlg)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.GameMarketDlg)).boothPanel; }
    }

    // The booth view on top.
    private static GUIMarketBoothResultPanelCellView Current
    {
        // GetChild(childCount - 1) throws while the container is empty, so Current is only valid
        // after Open.
        get { return Panel.nodePanel.GetChild(Panel.nodePanel.childCount - 1).GetComponent<GUIMarketBoothResultPanelCellView>(); }
    }

    private BoothData Booths
    {
        get { return m_Game.Hero.boothData; }
    }

    private static MarketPlayerSellItemCellView[] Cells()
    {
        // Only active cells count; inactive cells left in the grid are skipped.
        return Current.grid.GetComponentsInChildren<MarketPlayerSellItemCellView>().Where(c => c.gameObject.activeSelf).ToArray();
    }

    // Opens the browser on booth n (from the main window) and waits for it and its neighbours.
    private void Open(uint n)
    {
        AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GameMainDlg);
        CppMsg.CppMsgStrInfo info = new CppMsg.CppMsgStrInfo();
        // The booth number travels as text in the command, for example "QueryBooth 12".
        info.infos.Add("QueryBooth " + n);
        AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GameMarketDlg, info, AppMainScene.EnumSubDlg.GameMainDlg);
        // Both neighbours must have a non-zero ID before the wait ends.
        GameSession.Pump(() => Booths.currentBooth.GetID() == n && Booths.nextBooth.GetID() != 0 && Booths.prevBooth.GetID() != 0);
    }

    // A finger pressed, moved sideways by dx and lifted, a frame a step.
    private static void Swipe(float dx)
    {
        // The finger is pressed at 0, then moves to dx/2, dx and 1.1·dx; for dx = -200 it ends at
        // -220, where it is lifted on one more frame.
        foreach (float x in new[] { 0, dx / 2, dx, dx * 1.1f })
        {
            // x == 0 marks the press on the first step only.
            EngineHost.SetInput(new Vector3(x, 0, 0), x == 0, false);
            EngineHost.Frame(0.03f);
        }
        EngineHost.SetInput(new Vector3(dx * 1.1f, 0, 0), false, true);
        EngineHost.Frame(0.03f);
    }

    [Fact]
    public void BoothOpensWithItsHeaderAndItemsAndATapShowsTheItem()
    {
        Open(12);
        Assert.Equal("12", Current.boothIdText.text);
        Assert.Equal("驯兽师", Current.boothNameText.text);
        MarketPlayerSellItemCellView[] cells = Cells();
        Assert.Equal(new[] { "火狐", "金猫" }, cells.Select(c => c.itemText.text));
        Assert.Equal(new[] { "180", "9000" }, cells.Select(c => c.priceText.text));
        // E-money 180 is within the hero's 200, gold 9000 above its 5000: red.
        Assert.True(cells[0].eMoneyImage.gameObject.activeSelf && cells[0].priceText.color.g > 0);
        Assert.True(cells[1].goldImage.gameObject.activeSelf && cells[1].priceText.color.g == 0);
        Assert.Equal(30u, Booths.currentBooth.GetItemByID(50031).MonsterLev);

        // Releasing the pointer on the item grid shows the item's name in the tip dialog.
        cells[1].itemGrid.OnPointerUp(null);
        Assert.Equal("金猫", GuiCommonDlg.Instance.dlgTip.txtMsg.text);
        cells[1].OnItemInfoClicked();
        Assert.Equal("点击物品图标可查看物品详情", GuiCommonDlg.Instance.dlgOk.txtMsg.text);

        // A pet sent with its own name shows that name.
        CppMsg.CppMsgItemInfoEx pet = new CppMsg.CppMsgItemInfoEx { id = 50033, dwType = 1093001, idOwner = 12 };
        // The pet's name is sent GB-encoded in szBuf.
        pet.szBuf.Add(Network.StringEncodingConvert.ConvertToGb("小白"));
        MessageHelper.Broadcast(MessageName.MarketBoothItemUpdate, pet);
        // Index 2: the pet becomes a third cell after the booth's two items.
        Assert.Equal("小白", Cells()[2].itemText.text);
    }

    [Fact]
    public void ASwipeShowsTheNextOrPreviousBooth()
    {
        Open(12);
        // Swiping 200 to the left moves to the next booth, 40, whose next is 70; swiping 200 to
        // the right returns to 12, whose previous is 5.
        Swipe(-200);
        GameSession.Pump(() => Current.boothIdText.text == "40" && Booths.currentBooth.GetID() == 40 && Booths.nextBooth.GetID() == 70);
        Assert.Equal("流浪商人", Current.boothNameText.text);
        Assert.Equal("青铜剑", Cells().Single().itemText.text);
        Swipe(200);
        GameSession.Pump(() => Current.boothIdText.text == "12" && Booths.prevBooth.GetID() == 5);
    }

    [Fact]
    public void AfterATapADragMovesTheBoothWithTheFinger()
    {
        Open(12);
        // A tap: pressed and released on the spot.
        EngineHost.SetInput(Vector3.zero, true, false);
        EngineHost.Frame(0.03f);
        EngineHost.SetInput(Vector3.zero, false, true);
        EngineHost.Frame(0.03f);
        foreach (float x in new[] { 0, -20, -40, -60, -80 })
        {
            EngineHost.SetInput(new Vector3(x, 0, 0), x == 0, false);
            EngineHost.Frame(0.03f);
        }
        // The view follows the finger exactly: at -80 its anchored x is -80 before any release.
        Assert.Equal(-80, ((RectTransform)Current.transform).anchoredPosition.x);
        EngineHost.SetInput(new Vector3(-80, 0, 0), false, true);
        // Releasing at -80 is enough to move on to booth 40.
        GameSession.Pump(() => Current.boothIdText.text == "40" && Booths.nextBooth.GetID() == 70);
    }

    [Fact]
    public void AJumpOutOfRangeShowsTheRangeAndOneToABoothNotOpenShowsItsNumber()
    {
        Open(12);
        Panel.ShowChangePanel();
        // 99 is outside 1 to 98, so a tip names the range and the change panel stays open.
        EngineHost.Type(Panel.boothIdTarget, "99");
        Panel.ChangeBooth();
        Assert.Equal("请输入1到98之间的摊位号", GuiCommonDlg.Instance.dlgTip.txtMsg.text);
        Assert.True(Panel.changePanel.activeSelf);

        // Booth 3 is in range but not open: the view shows the not-open panel with its number and
        // hides the info panel.
        EngineHost.Type(Panel.boothIdTarget, "3");
        Panel.ChangeBooth();
        GameSession.Pump(() => Current.rtNoOpenPanel.gameObject.activeSelf);
        Assert.Equal("3", Current.txtNoOperId.text);
        Assert.False(Current.infoPanel.activeSelf);
    }

    [Fact]
    public void AFavouriteSurvivesARestartOfTheWindowAndIsClearedAfterConfirmation()
    {
        Open(5);
        Current.SwitchFavoriteStat();
        // The favourite file is searched for under the player folder; Single fails if there is
        // none or more than one.
        string strFile = Directory.GetFiles(Path.Combine(m_Game.DataDir, "player"), "BoothFavorite.txt", SearchOption.AllDirectories).Single();
        Assert.Equal("5", File.ReadAllText(strFile));

        // Clearing the static list makes the next Open read favourites from the file again, as a
        // restart of the window would.
        BoothData.favoriteList = null;
        Open(12);
        MarketBoothStandItemCellView cell = Panel.favoritePanel.GetComponentsInChildren<MarketBoothStandItemCellView>().Single();
        Assert.Equal("5", cell.idText.text);
        cell.OnClicked();
        GameSession.Pump(() => Booths.currentBooth.GetID() == 5 && Current.favoriteText2.gameObject.activeSelf);

        Panel.ClearAllFavorites();
        // Clearing needs confirmation in the OK/Cancel dialog; after it the file is empty, not
        // deleted.
        GuiCommonDlg.Instance.dlgOkCancel.BtnOkClick();
        Assert.False(Panel.favoritePanel.activeSelf);
        Assert.Equal("", File.ReadAllText(strFile));
    }

    [Fact]
    public void ABoothThatClosesMovesOnToTheNext()
    {
        Open(97);
        string strBooths = Path.Combine(m_Game.DataDir, "game", "Booths.txt");
        // Dropping the row starting with "97\t" from the booth table closes booth 97 while it is
        // shown; the browser moves on to 98 and a tip names 97.
        File.WriteAllLines(strBooths, File.ReadAllLines(strBooths).Where(strLine => !strLine.StartsWith("97\t")));
        GameSession.Pump(() => Booths.currentBooth.GetID() == 98 && Current.boothIdText.text == "98");
        Assert.Equal("摊位97已收摊", GuiCommonDlg.Instance.dlgTip.txtMsg.text);
    }
}
