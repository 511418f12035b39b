/*
 * Drives the pigeon dialog's send window and unread page for a logged-in session. Open shows the
 * dialog and runs one frame before fetching it. Tip reads the shared tip dialog that the refusals
 * write to. The refusal test shows the text checks coming first, and with both currencies at zero
 * the money tip takes the place of the level tip. The linked-item test raises the level by an
 * attribute push and follows a paid send into the chat history and the main dialog's pigeon line.
 */
using System.Linq;
using AppLogic;
using MyGUI.CommonDlg;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PigeonTests
{
    private static GamePigeonDlg Open()
    {
        AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GamePigeonDlg);
        EngineHost.Frame(0.03f);
        return (GamePigeonDlg)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.GamePigeonDlg);
    }

    private static string Tip
    {
        get { return GuiCommonDlg.Instance.dlgTip.txtMsg.text; }
    }

    [Fact]
    public void SendIsRefusedForEmptyTooLongLowLevelAndTooLittleMoney()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            WndPigeonSend wnd = Open().wndPigeonSend;
            wnd.BtnSend();
            Assert.Equal("请输入飞鸽内容", Tip);
            // Seventy-nine letters plus two more characters make 81, so the text is over the limit
            // of 80 whether characters or bytes are counted.
            EngineHost.Type(wnd.inputField, new string('a', 79) + "中文");
            wnd.BtnSend();
            Assert.Equal("飞鸽内容不能超过80个字节", Tip);
            EngineHost.Type(wnd.inputField, "你好");
            wnd.BtnSend();
            Assert.Equal("50级以上才能发送飞鸽", Tip);

            GameClient client = game.Host.Game.FindClient(1000001u);
            // Attributes 46 and 64 are pushed as 0, and the wait confirms that m_EMoney and
            // m_TokenMoney both read 0 before sending again.
            GameLogin.PushAttrib(client, 46, 0);
            GameLogin.PushAttrib(client, 64, 0);
            GameSession.Pump(() => game.Hero.m_EMoney == 0 && game.Hero.m_TokenMoney == 0);
            wnd.BtnSend();
            Assert.Equal("礼券或代币券不足，无法发送飞鸽", Tip);
        }
    }

    [Fact]
    public void APigeonWithABagItemLinkIsPaidAndComesBackOn2017IntoTheHistory()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            // Attribute 13 is pushed as 60, and the wait sees it as the hero's level.
            GameLogin.PushAttrib(game.Host.Game.FindClient(1000001u), 13, 60);
            GameSession.Pump(() => game.Hero.HeroUserInfo.ucLevel == 60);
            WndPigeonSend wnd = Open().wndPigeonSend;
            // This line counts the sends left that tokens can pay for; one paid send below lowers
            // it from 3 to 2.
            Assert.Equal("可用代币券发送飞鸽3次", wnd.mTxtTip.text);
            EngineHost.Type(wnd.inputField, "出售");
            EngineHost.Tap();
            wnd.OpenTogs();
            wnd.OpenItem(true);
            // The item reaches the client only after the item page is open, and the wait finds its
            // cell by the amount 20.
            game.Host.Game.FindClient(1000001u).Send(GameItems.MsgItemInfo, new CppMsg.CppMsgItemInfo { idOwner = 1000001u, id = 2200009u, dwType = 1080001u, usAmount = 20u });
            GameSession.Pump(() => wnd.myItemPackage.GetComponentsInChildren<WndItemGrid>().Any(grid => grid.txtAmount.text == "20"));
            WndItemGrid cell = wnd.myItemPackage.gameObject.GetComponentInChildren<WndItemGrid>();
            // Pressing the cell appends the item's name to the text as a coloured link.
            cell.OnPointerDown(null);
            cell.OnPointerUp(null);
            EngineHost.Frame(0.03f);
            Assert.Equal("出售<color=#0099FFFF>飞鸽符</color>", wnd.m_TxtCopy.text);
            EngineHost.Tap();
            wnd.OpenTogs();
            wnd.OpenBooth(true);
            wnd.wndBoothInput.inputNumber.text = "12";
            wnd.wndBoothInput.BtnOk();
            // The booth link is refused because the message already carries the item link.
            Assert.Equal("一条飞鸽只能带一个链接", Tip);

            wnd.BtnSend();
            GuiCommonDlg_OkCancel dlg = GuiCommonDlg.Instance.dlgOkCancel;
            // The confirmation repeats the text and adds the cost of 5 tokens.
            Assert.Equal("出售<color=#0099FFFF>飞鸽符</color>\n\n本次消耗5代币券", dlg.txtMsg.text);
            dlg.BtnOkClick();
            GameSession.Pump(() => game.Hero.m_TokenMoney == 25 && wnd.mTxtTip.text == "可用代币券发送飞鸽2次");
            ChatHistoryItem item = GameDataPool.Instance.chatHistory.items.Last();
            Assert.Equal(1000001ul, item.SenderGuid);
            // The history entry shows the link in white, not the blue used while typing. Its link
            // data is 2200001, not the sent item's id 2200009.
            Assert.Equal("出售<color=#FFFFFFFF>飞鸽符</color>", item.ContentText);
            Assert.Equal(2200001, item.Link.dwData);
            Assert.Equal("飞鸽 Hero：出售<color=#FFFFFFFF>飞鸽符</color>", ((GameMainDlg)AppMainScene.GetDlg(AppMainScene.EnumSubDlg.GameMainDlg)).txtPigeon.text);
        }
    }

    [Fact]
    public void TheUnreadPageListsTheServersPigeonsAndShowsALinkedPet()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            GamePigeonDlg dlg = Open();
            dlg.BtnUnreadPage(0);
            GameSession.Pump(() => dlg.txtPigeons.text.Contains("明晚八点组队"));
            var pigeons = GameDataPool.Instance.chatHistory.items.FindAll(item => item.ChannelType == ChatLogic.ChannelType.World);
            // Only the unposted world entries are compared, in order.
            Assert.Equal(new[] { "龙骑士", "龙骑士", "Roamer" }, pigeons.Where(item => item.IsUnPost).Select(item => item.SenderName));

            // FindIndex gives a zero-based position, which is passed plus one.
            dlg.BtnViewPet(pigeons.FindIndex(item => item.IsUnPost && item.Link != null) + 1);
            // The tip shows the pet's name once the server answers.
            GameSession.Pump(() => Tip == "冰魄兽");
        }
    }
}
