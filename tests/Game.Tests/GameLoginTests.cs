/*
 * Logs a hero in through GameSession and checks the hero data filled from the server, including a
 * money change pushed by the server afterwards. It also checks that three refused logins each show
 * their translated message in the common OK dialog.
 */
using System.Linq;
using AppLogic;
using Xunit;

[Collection("Engine")]
public class GameLoginTests
{
    [Fact]
    public void LoginFillsTheHeroFromTheServerAndAPushChangesItsMoney()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            Assert.Equal("Hero", game.Hero.HeroName);
            Assert.Equal(1000001, game.Hero.HeroUserId);
            Assert.Equal(5000u, game.Hero.m_Money);
            Assert.Equal(200u, game.Hero.m_EMoney);
            Assert.True(AppMainScene.GetDlg(AppMainScene.EnumSubDlg.GameMainDlg).gameObject.activeInHierarchy);

            // Attribute 4 is the one the test expects to set m_Money, here to 4321.
            GameLogin.PushAttrib(game.Host.Game.FindClient(1000001u), 4, 4321);
            GameSession.Pump(() => game.Hero.m_Money == 4321);
        }
    }

    [Fact]
    public void RefusedLoginsShowTheTranslatedError()
    {
        using (GameSession game = new GameSession())
        {
            MyGUI.CommonDlg.GuiCommonDlg dlg = MyGUI.CommonDlg.GuiCommonDlg.Instance;
            game.Login(10003, 33333);
            Assert.Equal("服务器IP被锁定", dlg.dlgOk.txtMsg.text);
            game.Login(10001, 1);
            Assert.Equal("账号已失效", dlg.dlgOk.txtMsg.text);
            game.Login(10004, 44444);
            Assert.StartsWith("登录地点异常：", dlg.dlgOk.txtMsg.text);
            // After the refused logins the hero data keeps user id 0.
            Assert.Equal(0, game.Hero.HeroUserId);
        }
    }
}
