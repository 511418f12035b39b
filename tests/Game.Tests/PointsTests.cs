/*
 * Runs the points shop and the exchange against a server host started for each test. The host has
 * a balance file and a shop file, and the app scene is pointed at its app port. The constructor
 * saves the configured port before overwriting it. Dispose disconnects, stops the host, resets the
 * engine and reloads the saved port, so each test begins and ends with its own host. Pump runs
 * frames with short sleeps until its condition holds, for up to 300 tries, and on failure reports
 * the scene dump.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using AppLogic;
using AppLogic.MainScene.Integral;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PointsTests : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so the old port is captured before Load
    /// replaces it.
    /// </summary>
    private readonly string m_strAppServerPort = Singleton<GameContents>.Instance.commonConfig.GetStrValue("AppServerPort");
    private readonly ServerHost m_Host;

    // Starts the servers stand-in on free ports with a balance of 150 and 8 shop items, then the program,
    // its common config pointed at that app server.
    public PointsTests()
    {
        string root = Directory.CreateTempSubdirectory("points").FullName;
        File.WriteAllText(Path.Combine(root, "IntegralTotal.txt"), "150");
        // Each shop line is id 1000+i, 2, price 100*i and remaining 10+i, tab separated. For i = 3
        // that is 1003, 300 and 13, which the shop test reads in cell 2.
        File.WriteAllLines(Path.Combine(root, "IntegralShop.txt"), Enumerable.Range(1, 8).Select(i => (1000 + i) + "\t2\t" + (100 * i) + "\t" + (10 + i)));
        m_Host = ServerHost.Start(root, 0, 0);
        Singleton<GameContents>.Instance.commonConfig.Load("AppServerPort=" + m_Host.App.Port);

        EngineHost.Reset();
        EngineHost.SetDataFolder(Path.Combine(root, "data"));
        EngineHost.CreateStart(typeof(AppMainScene));
        // Waiting for the balance of 150 makes every test start after the app server's first
        // answer.
        Pump(() => Singleton<AppManager>.Instance.integralData.iTotalIntegral == 150);
    }

    public void Dispose()
    {
        Singleton<AppManager>.Instance.appNetwork.DisconnectServer();
        m_Host.Stop();
        EngineHost.Reset();
        Singleton<GameContents>.Instance.commonConfig.Load("AppServerPort=" + m_strAppServerPort);
    }

    private static void Pump(Func<bool> done)
    {
        for (int i = 0; i < 300 && !done(); i++)
        {
            EngineHost.Frame(0.03f);
            Thread.Sleep(10);
        }
        // The condition is checked once more after the loop, so running out of tries fails with
        // the dump as its message.
        Assert.True(done(), EngineHost.Dump());
    }

    [Fact]
    public void ShopShowsPageOneInItsCellsAndAsksForPageTwoOnScrolling()
    {
        AppMainScene.ShowAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.ScoreMall, null, AppMainScene.EnumSubDlgAppCommon.MyScore, false);
        GUIScoreMall shop = (GUIScoreMall)AppMainScene.GetAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.ScoreMall);
        Pump(() => shop.GetComponentsInChildren<ScoreMallItemCellView>().Length > 0);

        // Page 1 holds 6 items; the cells in the view (900 high, 228 a cell and 10 between) show the first 4.
        ScoreMallItemCellView[] cells = shop.GetComponentsInChildren<ScoreMallItemCellView>();
        Assert.Equal(new[] { "1001", "1002", "1003", "1004" }, cells.Select(c => c.itemNameText.text));
        Assert.Equal("300", cells[2].itemScorePriceText.text);
        Assert.Equal("13", cells[2].itemRemainNumberText.text);
        Assert.Equal("150", shop.scoreNumText.text);
        Assert.Equal(6, Singleton<AppManager>.Instance.integralData.shopItemsList.Count);

        // Scrolling to the bottom asks for page 2, which takes the list from 6 to all 8 items and
        // sets the page total to 2.
        shop.scoreMallEnhancedScroller.ScrollRect.verticalNormalizedPosition = 0f;
        Pump(() => Singleton<AppManager>.Instance.integralData.shopItemsList.Count == 8);
        Assert.Equal(2, Singleton<AppManager>.Instance.integralData.iMallTotalPage);
    }

    [Fact]
    public void ExchangeWithTooFewPointsLeavesTheBalanceOneWithEnoughLowersItThrough111()
    {
        AppMainScene.ShowAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.MyScore, null, AppMainScene.EnumSubDlgAppCommon.MaxIndex, false);
        GUIMyScore myScore = (GUIMyScore)AppMainScene.GetAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.MyScore);
        Assert.Equal("150", myScore.scoreNumText.text);
        IntegralData data = Singleton<AppManager>.Instance.integralData;
        MsgIntegral.SendMsgAddIntegralConsigneeVirtualC2S("player01", 1, 1, 1);
        Pump(() => data.dicConsigneeVirtual != null);
        // Single also confirms that exactly one consignee record came back.
        long lConsignee = data.dicConsigneeVirtual.Keys.Single();

        // 200 points are too many; the 100-point item that follows is what lowers the balance.
        MsgIntegral.SendMsgExchangeIntegralItemC2S(2, 1002, lConsignee);
        MsgIntegral.SendMsgExchangeIntegralItemC2S(2, 1001, lConsignee);
        Pump(() => data.iTotalIntegral != 150);
        // The balance is 150 - 100 = 50, and iIntegralHeaven reads 100, the price of item 1001.
        Assert.Equal(50, data.iTotalIntegral);
        Assert.Equal(100, data.iIntegralHeaven);
        Assert.Equal("50", myScore.scoreNumText.text);
    }
}
