/*
 * Checks which pets may take part in a merge, then one full merge through the server. Pet builds a
 * loose item of a given type, quality and level with life and fidelity set, so each case can
 * change a single field. CheckMainState and CheckSubState return false on a refusal and, when
 * asked by a true argument, write the reason into the OK dialog text that the tests compare. The
 * last test picks the main pet and the sacrifice by tapping cells. It then waits for the server to
 * take the sacrifice and raise the main pet's stars.
 */
using System;
using AppLogic;
using GameLogic.LogicObj;
using MyGUI.CommonDlg;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Engine")]
public class PetMergeTests
{
    private static Item Pet(uint idType, int nQuality, uint nLevel)
    {
        Item item = new Item();
        item.Create(1, idType);
        item.QualityLev = nQuality;
        item.MonsterLev = nLevel;
        // Life 100 keeps the base pet clear of the life check; the refusal case for life sets it
        // to 0.
        item.MonsterLife = 100;
        item.MonsterFidelity = 80;
        return item;
    }

    [Fact]
    public void TheMainPetNeedsTheLevelOfItsQualityBand()
    {
        using (GameSession game = new GameSession())
        {
            Text msg = GuiCommonDlg.Instance.dlgOk.txtMsg;
            bool bFeed = false;
            // Each band is quality, required level, text id: quality 1000 needs 70, 999 needs 50
            // and 499 needs 40. One level below is refused with that band's text, and the level
            // itself passes.
            foreach (var band in new[] { (1000, 70u, 30070u), (999, 50u, 30071u), (499, 40u, 30072u) })
            {
                Assert.False(PetMgr.CheckMainState(Pet(1051011, band.Item1, band.Item2 - 1), ref bFeed, true));
                // A refusal for level also sets bFeed.
                Assert.True(bFeed);
                Assert.Equal(ND.GET_STR(band.Item3), msg.text);
                Assert.True(PetMgr.CheckMainState(Pet(1051011, band.Item1, band.Item2), ref bFeed));
            }
            // A child in a god merge needs level 70, whatever its quality.
            Item child = Pet(1055011, 300, 69);
            // With special flag 1, IsGodMonster and the fourth argument true, the god-merge rule
            // applies, so level 69 fails even at quality 300.
            child.MonsterSpecialFlag = 1;
            child.IsGodMonster = true;
            Assert.False(PetMgr.CheckMainState(child, ref bFeed, true, true));
            Assert.Equal("神兽至少需要达到70级才能做为主件进行融合", msg.text);
        }
    }

    [Fact]
    public void ASacrificeIsRefusedForTheKindsPetMgrRejects()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            ItemContainer bag = game.Hero.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
            // The counsellor case below needs 2000007 marked as counsellor, and the main pet must
            // be in the bag.
            GameSession.Pump(() => game.Hero.eudemonData.IsCounsellor(2000007) && bag.GetItemById(2000001) != null);
            Item main = bag.GetItemById(2000001);
            // Each case changes one thing on an otherwise valid sacrifice and names the message
            // expected. The last case re-creates the item under another type while keeping its id.
            var cases = new (Action<Item>, string)[]
            {
                (pet => pet.IsSouldMainPet = true, "灵兽无法作为融合物"),
                (pet => pet.MonsterSpecialFlag = 0x01, "神兽无法作为融合物"),
                (pet => pet.MonsterSpecialFlag = 0x04, "野兽魂石无法作为融合物"),
                (pet => pet.SetStatus(0x04), "封印怪物无法作为融合物"),
                (pet => pet.SetStatus(0x08), "绑定神兽无法作为融合物"),
                (pet => pet.SetStatus(0x02), "从黑市购买的怪物无法作为融合物"),
                (pet => pet.SetStatus(0x10), "锁定的神兽无法作为融合物"),
                (pet => pet.SetStatus(0x20), "归灵的神兽无法作为融合物"),
                (pet => pet.MonsterLife = 0, "该兽魂不能进化"),
                (pet => pet.QualityLev = 1300, "至尊品阶的神兽无法作为融合物"),
                (pet => pet.MonsterSpecialFlag = 0x20, "化神兽魂无法作为融合物"),
                (pet => pet.MonsterSpecialFlag = 0x80, "神兽魔化后无法作为融合物"),
                (pet => pet.m_id = 2000007, "出战神兽（军师）无法作为融合物"),
                (pet => pet.Create(pet.m_id, 1052011), "非同系列灵兽和普通神兽无法作为融合物"),
            };
            bool bFeed = false;
            // The unchanged sacrifice passes first, so each refusal that follows comes from its
            // one change.
            Assert.True(PetMgr.CheckSubState(Pet(1051012, 800, 60), main, ref bFeed));
            foreach (var refused in cases)
            {
                Item sub = Pet(1051012, 800, 60);
                refused.Item1(sub);
                // The expected message doubles as the assertion text, so a failing case names
                // itself.
                Assert.False(PetMgr.CheckSubState(sub, main, ref bFeed, true), refused.Item2);
                Assert.Equal(refused.Item2, GuiCommonDlg.Instance.dlgOk.txtMsg.text);
            }
        }
    }

    [Fact]
    public void AMergeThroughTheServerChangesTheMainPetAndTakesTheSacrifice()
    {
        using (GameSession game = new GameSession())
        {
            game.Login(10001, 12345);
            AppMainScene.ShowDlg(AppMainScene.EnumSubDlg.MonsterMergeDlg, null, AppMainScene.EnumSubDlg.GameMainDlg);
            MonsterMergeDlg dlg = UnityEngine.Object.FindObjectOfType<MonsterMergeDlg>();
            // Cell masks depend on the counsellor, the eighth cell and the loyalty condition of 50
            // all being loaded.
            GameSession.Pump(() => game.Hero.eudemonData.IsCounsellor(2000007) && PetBagTests.Cell("Pet 8") != null
                && Singleton<GameManager>.Instance.petMgr.PetRebuildCondition[(int)eEudemonConditionIndex.EC_INDEX_ZHONGCHENG] == 50);
            // The child below its band is masked with the feed badge; the dead pet is masked.
            Assert.True(PetBagTests.Cell("Pet 5").PanelMask.gameObject.activeSelf && PetBagTests.Cell("Pet 5").ImgFeed.gameObject.activeSelf);
            Assert.True(PetBagTests.Cell("Pet 3").PanelMask.gameObject.activeSelf);

            PetBagTests.Tap("Pet 1");
            Assert.Equal(2000001u, dlg.m_MainPet.m_id);
            // Choosing a main pet masks cell 6 as unfit to go with it.
            Assert.True(PetBagTests.Cell("Pet 6").PanelMask.gameObject.activeSelf);
            PetBagTests.Tap("Pet 2");
            // Tapping the second pet makes it the sacrifice and puts its quality of 800 into the
            // tips.
            Assert.Contains("品阶：800", dlg.m_TextTips.text);
            dlg.OnBtnMerge();
            ItemContainer bag = game.Hero.GetItemContainer(ItemContainer.Type.PACKAGE_PET);
            // The server's answer removes sacrifice 2000002 and lifts the main pet from 12 to 13
            // stars, with quality now 1360.
            GameSession.Pump(() => bag.GetItemById(2000002) == null && PetBagTests.Cell("Pet 1").TextStar.text == "13星");
            Assert.Equal(1360, bag.GetItemById(2000001).QualityLev);
            Assert.Equal("融合成功", GuiCommonDlg.Instance.dlgTip.txtMsg.text);
        }
    }
}
