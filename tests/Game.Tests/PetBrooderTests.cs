/*
 * Checks the incubator window opened from the pet bag: its slot and egg counts, putting all eggs
 * that fit, the tip when it is full, and taking a hatched egg out as a pet. The handler on message
 * 1117 counts only puts with action 1 and type 70, so it can show that the refused second put
 * sends nothing.
 */
using AppLogic;
using MyGUI.CommonDlg;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class PetBrooderTests
{
    [Fact]
    public void PutAllFillsTheFreeSlotsAFullIncubatorRefusesAndAHatchedEggComesOutAsAPet()
    {
        using (GameSession game = new GameSession())
        {
            int nPuts = 0;
            game.Host.Game.On<CppMsg.CppMsgEudPackage>(1117, (client, msg) => nPuts += msg.ucAction == 1 && msg.ucType == 70 ? 1 : 0);
            game.Login(10001, 12345);
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GameMonsterPackageMain, null, AppMainScene.EnumSubDlg.GameMainDlg);
            Object.FindObjectOfType<MonsterBackpack>().OnBtnBrooder();
            WndBrooder brooder = Object.FindObjectOfType<WndBrooder>();
            // Both labels read used/total: two of six slots hold eggs and the egg bag holds three.
            GameSession.Pump(() => brooder.m_TextBroodSize.text == "孵化场 2/6" && brooder.m_TextEggSize.text == "蛋背包 3/6");
            Assert.Equal("火灵兽蛋", brooder.m_TextName.text);

            // Three slots are open and two hold eggs: of the bag's three eggs one goes in.
            brooder.CheckInEudItemAll();
            GameSession.Pump(() => brooder.m_TextBroodSize.text == "孵化场 3/6" && brooder.m_TextEggSize.text == "蛋背包 2/6");
            // No slot is open now, so the call only shows the tip and the put count stays at one.
            brooder.CheckInEudItemAll();
            Assert.Equal("孵化场已满", GuiCommonDlg.Instance.dlgTip.txtMsg.text);
            Assert.Equal(1, nPuts);

            // The first egg has hatched: its cell glows until told otherwise; taken out, it is a pet of the bag.
            WndEggGrid glowing = System.Linq.Enumerable.First(brooder.GetComponentsInChildren<WndEggGrid>(), g => g.ImgGreenIco.gameObject.activeSelf);
            // Hatch(false) turns the glow off on that cell.
            glowing.Hatch(false);
            Assert.False(glowing.ImgGreenIco.gameObject.activeSelf);
            ItemContainer pets = game.Hero.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
            brooder.CheckOutEudItem();
            // The bag goes from eight to nine pets and the slot count drops back to 2/6. The
            // taken-out pet sits at index 8, the last, at level 1.
            GameSession.Pump(() => pets.GetItemAmount() == 9 && brooder.m_TextBroodSize.text == "孵化场 2/6");
            Assert.Equal(1051011u, pets.GetItemByIndex(8).m_idItemType);
            Assert.Equal(1u, pets.GetItemByIndex(8).MonsterLev);
        }
    }
}
