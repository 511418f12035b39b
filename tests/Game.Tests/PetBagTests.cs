/*
 * Drives the pet bag dialog of a logged-in session and checks its cells against the pet data the
 * server side sends, including attribute, bag-size and rank pushes made after the first draw. Cell
 * finds a PetItemGrid by object name under the main scene, Tap feeds it a pointer sequence plus
 * one frame, and Shows checks a cell's visible image sprite; PetMergeTests reuses Cell and Tap.
 * Each check waits through GameSession.Pump before asserting, because server messages and the
 * redraws they cause arrive over later frames.
 */
using System.Collections.Generic;
using System.Linq;
using AppLogic;
using MyGUI.CommonDlg;
using UnityEngine;
using Xunit;
using eEUDATTR = Network.StructMsg.MsgEudemonAttrib.eEUDATTR;

[Collection("Engine")]
public class PetBagTests
{
    // The pet cell of that name among the visible ones.
    public static PetItemGrid Cell(string strName)
    {
        // FirstOrDefault gives null when no cell has the name, which is how a test asserts that a
        // cell past the bag's size is not drawn.
        return Object.FindObjectOfType<AppMainScene>().GetComponentsInChildren<PetItemGrid>().FirstOrDefault(c => c.name == strName);
    }

    // A finger's tap on a pet cell: down, up and click; the cell reports it on the next frame.
    public static void Tap(string strName)
    {
        PetItemGrid cell = Cell(strName);
        // The handlers are called directly with null event data, in the order down, up, click.
        cell.OnPointerDown(null);
        cell.OnPointerUp(null);
        cell.OnPointerClick(null);
        EngineHost.Frame(0.03f);
    }

    private static bool Shows(string strName, uint idType)
    {
        PetItemGrid cell = Cell(strName);
        // The null check comes first so that a cell not yet drawn makes a pumping loop keep
        // waiting instead of throwing. The sprite name is compared with the type id as text, so
        // Shows("Pet 5", 1055011) holds only when that cell's sprite is named "1055011".
        return cell != null && cell.ItemImage.gameObject.activeSelf && cell.ItemImage.image.sprite.name == idType.ToString();
    }

    [Fact]
    public void TheBagShowsTheServersPetsAndRedrawsOnPushes()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GameMonsterPackageMain, null, AppMainScene.EnumSubDlg.GameMainDlg);
            // Once the fifth cell shows its type, the other cells drawn in the same pass can be
            // read.
            GameSession.Pump(() => Shows("Pet 5", 1055011));
            Assert.Equal("12星", Cell("Pet 1").TextStar.text);
            Assert.True(Cell("Pet 1").KingIco.gameObject.activeSelf);
            Assert.True(Cell("Pet 3").PanelMask.gameObject.activeSelf);
            Assert.True(Cell("Pet 4").ImgSoul.gameObject.activeSelf);
            Assert.Null(Cell("Pet 13"));

            // This is the host's record of the logged-in client, used to push changes the client
            // did not ask for.
            GameClient client = game.Host.Game.FindClient(1000001u);
            // With these four pushes, pet 2000001 gets life 0, the bag grows to 14 and the ranks
            // move. The wait needs both the fourteenth cell and KingIco on cell 2 before the old
            // first cell is checked.
            GamePets.PushAttribs(client, 2000001, new KeyValuePair<eEUDATTR, uint>(eEUDATTR.EUDATTR_LIFE, 0));
            GameLogin.PushAttrib(client, GamePets.AttribPetBagSize, 14);
            GamePets.PushRank(client, 2000002, 1);
            GamePets.PushRank(client, 2000001, 30);
            GameSession.Pump(() => Cell("Pet 14") != null && Cell("Pet 2").KingIco.gameObject.activeSelf);
            // Life 0 on pet 2000001 masks cell 1, and its new rank of 30 takes KingIco off it.
            Assert.True(Cell("Pet 1").PanelMask.gameObject.activeSelf);
            Assert.False(Cell("Pet 1").KingIco.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheStorageAsksTheDepotPasswordThenStoresAPetAndARefusedOneSendsNothing()
    {
        using (GameSession game = new GameSession())
        {
            int nRequests = 0;
            // Every 1117 message the host receives is counted, so the refused store can be shown
            // to send none.
            game.Host.Game.On<CppMsg.CppMsgEudPackage>(1117, (client, msg) => nRequests++);
            game.Login(10002, 22222);
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.GameMonsterPackageMain, null, AppMainScene.EnumSubDlg.GameMainDlg);
            // Opening storage first asks for the depot password in the shared input dialog.
            Object.FindObjectOfType<GameMonsterPackageMain>().OnBtnStorgePackage();
            GuiCommonDlg_InputOkCancel dlg = GuiCommonDlg.Instance.dlgInputOkCancel;
            GameSession.Pump(() => dlg.gameObject.activeSelf);
            Assert.Equal("请输入仓库密码", dlg.txtMsg.text);
            EngineHost.Type(dlg.edtInput, "888888");
            dlg.BtnOkClick();
            // Both storage and bag cells load only after the password is accepted.
            GameSession.Pump(() => Shows("Storage 1", 1051011) && Shows("Bag 1", 1052011));

            GameMonsterRepository repository = Object.FindObjectOfType<GameMonsterRepository>();
            Tap("Bag 1");
            // Tapping selects the bag pet; CheckInItem then stores whichever pet is selected.
            repository.CheckInItem();
            // The stored pet lands in storage slot 2 and the bag closes up, so its next pet moves
            // into cell 1.
            GameSession.Pump(() => Shows("Storage 2", 1052011) && Shows("Bag 1", 1055011));
            // Storage container 1001 now holds pet 2000102 at index 1 and the bag no longer has
            // it, so the client's data changed and not only the cells.
            Assert.Equal(2000102u, game.Hero.GetEudItemContainer(1001).GetItemByIndex(1).m_id);
            Assert.Null(game.Hero.GetItemContainer(ItemContainer.Type.PACKAGE_PET).GetItemById(2000102));

            // The child with the study flag stays: nothing goes to the server, a tip says why.
            int nBefore = nRequests;
            Tap("Bag 1");
            repository.CheckInItem();
            GameSession.Pump(() => GuiCommonDlg.Instance.dlgTip.gameObject.activeSelf);
            Assert.Equal("该神兽正在洗练天资，无法存入仓库", GuiCommonDlg.Instance.dlgTip.txtMsg.text);
            // Ten frames with real sleeps give any stray request time to reach the host before the
            // counts are compared.
            for (int i = 0; i < 10; i++)
            {
                EngineHost.Frame(0.03f);
                System.Threading.Thread.Sleep(30);
            }
            Assert.Equal(nBefore, nRequests);
        }
    }
}
