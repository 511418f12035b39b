/*
 * Checks the player sheet for the hero and for another player, and the guild member data kept
 * alongside. The first test waits for the family name, then the battle-level and attack texts,
 * before reading the panel. The second opens a raw TCP connection to the game host and binds it
 * there to hero 1000002, then queries that player through client messages. Querying 1000004
 * instead leaves the main dialog active with a tip shown.
 */
using System.Linq;
using System.Net.Sockets;
using AppLogic;
using MyGUI.CommonDlg;
using Network.StructMsg;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PlayerSheetTests
{
    [Fact]
    public void MySheetShowsTheHeroWithGuildTitleFamilyAttributesAndEquipmentAndGuildDataIsKept()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            // The family name arrives after login, and reading the sheet earlier would find it
            // empty.
            GameSession.Pump(() => game.Hero.m_strFamilyName != "");
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GamePlayerDlg, null, AppMainScene.EnumSubDlg.GameMainDlg);
            WndPlayer wnd = (WndPlayer)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.GamePlayerDlg);
            GameSession.Pump(() => wnd.m_TxtBattleLev.text == "最佳战斗等级：28" && wnd.m_TxtAtk.text == "物理攻击：370");
            Assert.Equal("Hero", wnd.playerPanel.txtName.text);
            Assert.Equal(new[] { "子爵", "天下会", "长老", "星辰", "龙骑士", "生命：820/1000", "五行：土 30" },
                new[] { wnd.m_TxtChawRank, wnd.m_TxtSysName, wnd.m_TxtSysRankName, wnd.m_TxtFamily, wnd.m_TxtMateName, wnd.m_TxtLife, wnd.m_TxtElement }.Select(t => t.text));
            // The remaining-time text is looked for in EngineHost.Dump, the whole scene's text,
            // and not in a named field.
            Assert.Contains("剩余90分钟", EngineHost.Dump());

            // Contribution is read from hero attributes; the member query then fills synMemberData
            // keyed by name, here with rank 6.
            Assert.Equal(25, Singleton<GameManager>.Instance.heroAttribute.nProfferBuild);
            MsgSynMemberInfo.SendQuery("龙骑士");
            GameSession.Pump(() => Singleton<GameManager>.Instance.synMemberData.members.ContainsKey("龙骑士"));
            Assert.Equal(6, Singleton<GameManager>.Instance.synMemberData.members["龙骑士"].usRank);
        }
    }

    [Fact]
    public void AnotherPlayersSheetShowsThemAndAnOfflinePlayerGivesTheMessageAndReturns()
    {
        using (GameSession game = new GameSession())
        using (TcpClient other = new TcpClient("127.0.0.1", game.Host.Game.Port))
        {
            game.Login(10001, 12345);
            // The raw connection shows up as a client without a hero, and giving it hero 1000002
            // makes that player answer the queries.
            GameSession.Pump(() => game.Host.Game.Clients.Any(c => c.Hero == null));
            game.Host.Game.Clients.First(c => c.Hero == null).Hero = game.Host.Game.Heroes.First(h => h.Id == 1000002);

            MsgAction.QueryEquipment(1000001, 1000002);
            MsgAction.QueryChaterPlayerInfo(1000002);
            WndPlayer wnd = null;
            GameSession.Pump(() => (wnd = (WndPlayer)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.GamePlayerDlg)) != null && wnd.m_TxtFamily.text == "龙之谷");
            // For another player the attack text stays empty.
            Assert.Equal(new[] { "龙骑士", "查看玩家", "帮主", "" }, new[] { wnd.playerPanel.txtName, wnd.m_TxtTitle, wnd.m_TxtSysRankName, wnd.m_TxtAtk }.Select(t => t.text));
            Assert.Contains("Image 117008", EngineHost.Dump());

            MsgAction.QueryEquipment(1000001, 1000004);
            MsgAction.QueryChaterPlayerInfo(1000004);
            GameSession.Pump(() => AppMainScene.GetDlg(AppMainScene.EnumSubDlg.GameMainDlg).gameObject.activeSelf);
            Assert.True(GuiCommonDlg.Instance.dlgTip.gameObject.activeSelf);
            // The expected tip is text 30449 formatted with an empty string.
            Assert.Equal(string.Format(ND.GET_STR(30449), ""), GuiCommonDlg.Instance.dlgTip.txtMsg.text);
        }
    }
}
