/*
 * Fills a character info window for either the local hero or another viewed player, reading from
 * GameManager's hero data pool and its PlayerDummy. Awake registers a message listener, sets the
 * six left and six right equipment slot positions, and builds one grid per slot; OnDestroy removes
 * the listener. Flush selects the hero, sends two queries and runs FlushInfo, while FlushOtherInfo
 * selects the viewed player. FlushInfo sizes the grids and refreshes avatar, portrait, attributes,
 * syndicate, family, mate, battle level and equipment. FlushNetwork redraws single parts on
 * message, and for a viewed player OnUpdate passes equipped items to a deadline update once a
 * second.
 */
using System;
using System.Collections.Generic;
using CppMsg;
using GameLogic;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;

public class WndPlayer : GUIBaseWindow {

    public UnityEngine.UI.GridLayoutGroup m_LeftGroup;
    public UnityEngine.UI.GridLayoutGroup m_RightGroup;

    public UnityEngine.GameObject m_LeftScrollView;
    public UnityEngine.GameObject m_RightScrollView;
    public PlayerPanelCtrler playerPanel;
    public Image characterImage;

    // 右边显示字段
    public UnityEngine.UI.Text m_TxtChawRank;
    public UnityEngine.UI.Text m_TxtBattleLev;
    public UnityEngine.UI.Text m_TxtSysName;
    public UnityEngine.UI.Text m_TxtSysRankName;
    public UnityEngine.UI.Text m_TxtMateName;
    public UnityEngine.UI.Text m_TxtFamily;
    public UnityEngine.UI.Text m_TxtLife;
    public UnityEngine.UI.Text m_TxtMana;
    public UnityEngine.UI.Text m_TxtAtk;
    public UnityEngine.UI.Text m_TxtDef;
    public UnityEngine.UI.Text m_TxtMagicAtk;
    public UnityEngine.UI.Text m_TxtMagicDef;
    public UnityEngine.UI.Text m_TxtElement;

    // 标题
    public UnityEngine.UI.Text m_TxtTitle;

    //定时器，每1秒刷新一次
    float lastTime;
    public enum eType
    {
        SELF_PLAYER,        // 玩家自己
        OHTER_PLAYER,       // 其他玩家
    }

    /// <summary>
    /// Selects which player the window shows; it defaults to SELF_PLAYER as the first enum member,
    /// and Flush and FlushOtherInfo both overwrite it.
    /// </summary>
    eType m_eType;
    public eType PlayerType
    {
        set { m_eType = value; }
    }
    UnityEngine.GameObject wndEquipGridPre;

    /// <summary>
    /// Grid components created by LoadGrid and matched by index to m_LeftEquipPos and
    /// m_RightEquipPos in FlushEquip.
    /// </summary>
    readonly List<WndEquipGrid> leftEquipList = new List<WndEquipGrid>();
    readonly List<WndEquipGrid> rightEquipList = new List<WndEquipGrid>();

    /// <summary>
    /// Equipment slots per side in display order; grid i on a side shows the item at position i of
    /// that side's list.
    /// </summary>
    private List<eITEMPOSITION> m_LeftEquipPos = new List<eITEMPOSITION>();
    private List<eITEMPOSITION> m_RightEquipPos = new List<eITEMPOSITION>();

    new public void Awake()
    {
        // This registration pairs with the removal in OnDestroy; the int argument selects which
        // part FlushNetwork redraws.
        MessageHelper.AddListener<int>(MessageName.WndPlayer, FlushNetwork);

        m_RightEquipPos.Add(eITEMPOSITION.ITEMPOSITION_HELMET);
        m_RightEquipPos.Add(eITEMPOSITION.ITEMPOSITION_NECKLACE);
        m_RightEquipPos.Add(eITEMPOSITION.ITEMPOSITION_TREASURE);
        m_RightEquipPos.Add(eITEMPOSITION.ITEMPOSITION_WEAPONR);
        m_RightEquipPos.Add(eITEMPOSITION.ITEMPOSITION_ARMOR);
        m_RightEquipPos.Add(eITEMPOSITION.ITEMPOSITION_SHOES);

        m_LeftEquipPos.Add(eITEMPOSITION.ITEMPOSITION_MOUNT);
        m_LeftEquipPos.Add(eITEMPOSITION.ITEMPOSITION_MANTLE);
        m_LeftEquipPos.Add(eITEMPOSITION.ITEMPOSITION_WEAPON_COAT);
        m_LeftEquipPos.Add(eITEMPOSITION.ITEMPOSITION_INCR_HURT);
        m_LeftEquipPos.Add(eITEMPOSITION.ITEMPOSITION_DECR_HURT);
        m_LeftEquipPos.Add(eITEMPOSITION.ITEMPOSITION_ADD_BATTLE);
        // The prefab must be loaded before LoadGrid, which instantiates it once per slot.
        wndEquipGridPre = ResManager.LoadAsset<UnityEngine.GameObject>("Prefab/GUI/WndPlayer/WndEquipGrid.prefab");

        LoadGrid();

    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<int>(MessageName.WndPlayer, FlushNetwork);
    }
    private void LoadGrid()
    {
        // The count guards stop repeated calls from adding more grids; both position lists hold
        // six entries, so each side gets six.
        if (leftEquipList.Count <= 0)
        {
            for (int i = 0; i < m_RightEquipPos.Count; i++)
            {  
                WndEquipGrid wndEquipGrid = UnityEngine.Object.Instantiate(wndEquipGridPre).GetComponent<WndEquipGrid>();
                wndEquipGrid.transform.SetParent(m_LeftGroup.transform, false);
                leftEquipList.Add(wndEquipGrid);
            }
        }
        
        if (rightEquipList.Count <= 0)
        {
            for (int i = 0; i < m_LeftEquipPos.Count; i++)
            { 
                WndEquipGrid wndEquipGrid = UnityEngine.Object.Instantiate(wndEquipGridPre).GetComponent<WndEquipGrid>();
                wndEquipGrid.transform.SetParent(m_RightGroup.transform, false);
                rightEquipList.Add(wndEquipGrid);
            }
        }
    }

    /// <summary>
    /// 坐标换算
    /// </summary>
    public void AdpterSize(UnityEngine.GameObject ScrollView, UnityEngine.UI.GridLayoutGroup gridLayout, int nAmount)
    {
        UnityEngine.RectTransform viewPortRectTrans = ScrollView.transform as UnityEngine.RectTransform;

        // view左上角坐标
        Vector2 releative00 = new Vector2(viewPortRectTrans.rect.width, viewPortRectTrans.rect.height);
        viewPortRectTrans.TransformVector(releative00);

        // 计算高度
        Vector2 lefttop = new Vector2(viewPortRectTrans.rect.width, viewPortRectTrans.rect.height);
        UnityEngine.Debug.Log(lefttop);
        Vector2 rightbottom = new Vector2(viewPortRectTrans.rect.xMax, viewPortRectTrans.rect.yMax);
        Vector2 releative11 = viewPortRectTrans.TransformVector(rightbottom);

        Vector2 viewPoint = UnityEngine.RectTransformUtility.WorldToScreenPoint(Camera.main, releative11);
        
        int cell_col = gridLayout.constraintCount;
        // Cells become squares whose side is (rect height − top and bottom padding − spacing.y ×
        // (nAmount − 1)) ÷ nAmount. Example: height 600, padding 10 and 10, spacing 4 and six
        // cells gives (600 − 20 − 20) ÷ 6 ≈ 93.3. nAmount must be positive to avoid dividing by
        // zero.
        float height = lefttop.y - gridLayout.padding.top - gridLayout.padding.bottom - gridLayout.spacing.y * (nAmount - 1);
        height = (height) / (nAmount);
        RectTransform rectTransform = gridLayout.transform as RectTransform;
        gridLayout.cellSize = new Vector2(height, height);
    }

    public override void Init(CppMsgStrInfo initInfo, bool bIsReturn)
    {
    }

    public override void Flush()
    {
        // Always resets to the local hero, whatever PlayerType was set before.
        m_eType = eType.SELF_PLAYER;
        m_TxtTitle.text = ND.GET_STR(ND.GAME_STR.STR_ROLEINFO);
        // These requests go out before FlushInfo, which draws from whatever the data pool holds at
        // that moment.
        Network.StructMsg.MsgAction2.QueryBestBattle();
        Network.StructMsg.MsgDataArray.SendQueryTalentAddAttr();
        FlushInfo();
    }

    /// <summary>
    /// Unlike Flush, sends no queries; FlushNetwork with type 0 calls this and then requests the
    /// player's details by name.
    /// </summary>
    public void FlushOtherInfo()
    {
        m_eType = eType.OHTER_PLAYER;
        m_TxtTitle.text = ND.GET_STR(ND.GAME_STR.STR_VIEW_INSTANCE);
        FlushInfo();
    }

    private void FlushInfo()
    {
        // Grid cells are resized on every refresh, using each side's slot count as nAmount.
        AdpterSize(m_LeftScrollView, m_LeftGroup, m_LeftEquipPos.Count);
        AdpterSize(m_RightScrollView, m_RightGroup, m_RightEquipPos.Count);
        GameManager gameManager = GameManager.Instance;
        // The avatar id is the look-face value plus 10000, taken from the hero by default and
        // overwritten from PlayerDummy in the viewed-player branch.
        uint lookFace = GameManager.Instance.heroDataPool.HeroUserInfo.dwLookFace + 10000;

        if (m_eType == eType.SELF_PLAYER)
        {
            playerPanel.SetState(false);
            playerPanel.FlushAvatar(lookFace);
            playerPanel.SetName(gameManager.heroDataPool.HeroName);
            // The stat flag differs by mode: true for the hero here, false for the viewed player
            // below.
            playerPanel.SetStat(true);

            m_TxtChawRank.text = GameManager.Instance.myGameData.GetChawName(gameManager.heroDataPool.m_nChawRank);
        }
        else if (m_eType == eType.OHTER_PLAYER)
        {
            lookFace = GameManager.Instance.heroDataPool.PlayerDummy.m_dwLookFace + 10000;
            playerPanel.SetState(false);
            playerPanel.FlushAvatar(lookFace);
            playerPanel.SetName(gameManager.heroDataPool.PlayerDummy.m_StrName);
            playerPanel.SetStat(false);
            m_TxtChawRank.text = GameManager.Instance.myGameData.GetChawName(gameManager.heroDataPool.PlayerDummy.m_nChawRank);
        }

        // Each step below branches on m_eType itself, so m_eType must be set before FlushInfo
        // runs.
        SetCharacter();
        FlushAttr();
        FlushSysInfo();
        FlushFamily();
        FlushMate();
        FlushBattle();
        FlushEquip();
    }

    private void SetCharacter()
    {
        if (m_eType == eType.SELF_PLAYER)
        {
            // The sprite path and config key come from the profession and the last decimal digit
            // of the look face: profession 1 with look face 1003 loads
            // Textures/Atlas/Characters_1/3.png and looks up key 13.
            uint profession = GameManager.Instance.heroDataPool.HeroUserInfo.ucProfession;
            uint lookface = GameManager.Instance.heroDataPool.HeroUserInfo.dwLookFace % 10;
            string characterPath = string.Format("Textures/Atlas/Characters_{0}/{1}.png", profession, lookface);
            UnityEngine.Sprite sprite = ResManager.LoadAssetMulti<UnityEngine.Sprite>(characterPath);
            // Without a sprite the image is hidden; with one it is shown at native size and keeps
            // its current position when the config gives fewer than two coordinates.
            if (sprite)
            {
                characterImage.gameObject.SetActive(true);
                characterImage.sprite = sprite;
                characterImage.SetNativeSize();

                uint keyId = profession * 10 + lookface;
                float[] pos = GameContents.Get().gameMainCharacterPositionConfig.GetPositionByProfessionKey(keyId);

                if (pos == null || pos.Length < 2)
                {
                    LogModule.LogDebug("Can not get gameMainCharacterPositionConfig, key:{0}", keyId);
                    return;
                }

                LogModule.LogDebug("gameMainCharacterPositionConfig, key:{0}, Pos({1},{2})", keyId, pos[0], pos[1]);
                characterImage.rectTransform.anchoredPosition = new Vector2(pos[0], pos[1]);
            }
            else
            {
                characterImage.gameObject.SetActive(false);
            }
        }
        else if (m_eType == eType.OHTER_PLAYER)
        {
            // Same steps as the hero branch, with profession and look face taken from PlayerDummy.
            uint profession = GameManager.Instance.heroDataPool.PlayerDummy.m_ucProfession;
            uint lookface = GameManager.Instance.heroDataPool.PlayerDummy.m_dwLookFace % 10;
            string characterPath = string.Format("Textures/Atlas/Characters_{0}/{1}.png", profession, lookface);
            UnityEngine.Sprite sprite = ResManager.LoadAssetMulti<UnityEngine.Sprite>(characterPath);
            if (sprite)
            {
                characterImage.gameObject.SetActive(true);
                characterImage.sprite = sprite;
                characterImage.SetNativeSize();

                uint keyId = profession * 10 + lookface;
                float[] pos = GameContents.Get().gameMainCharacterPositionConfig.GetPositionByProfessionKey(keyId);

                if (pos == null || pos.Length < 2)
                {
                    LogModule.LogDebug("Can not get gameMainCharacterPositionConfig, key:{0}", keyId);
                    return;
                }

                LogModule.LogDebug("gameMainCharacterPositionConfig, key:{0}, Pos({1},{2})", keyId, pos[0], pos[1]);
                characterImage.rectTransform.anchoredPosition = new Vector2(pos[0], pos[1]);
            }
            else
            {
                characterImage.gameObject.SetActive(false);
            }
        }
    }

    // Network Fresh
    public void FlushNetwork(int nType = 0)
    {
        // Messages are ignored while the window object is inactive.
        if (false == gameObject.activeSelf)
            return;
        // nType 0 redraws in viewed-player mode and asks for that player's details by name; 1
        // redraws syndicate, family, mate and battle level; 2 redraws equipment; 3 opens the main
        // dialog; 4 redraws attributes; 5 redraws battle level; other values do nothing.
        if (nType == 0)
        {
            FlushOtherInfo();
            Network.StructMsg.MsgName.QueryChaterDetaiInfo(GameManager.Instance.heroDataPool.PlayerDummy.m_StrName);
        }
        else if (nType == 1)
        {
            FlushSysInfo();
            FlushFamily();
            FlushMate();
            FlushBattle();
        }
        else if (nType == 2)
        {
            FlushEquip();
        }
        else if (nType == 3)
        {
            // Type 3 leaves this window by showing the main game dialog with no init info.
            AppLogic.AppMainScene.ShowDlg(AppLogic.AppMainScene.EnumSubDlg.GameMainDlg, null, AppLogic.AppMainScene.EnumSubDlg.MaxIndex, false);
        }
        else if (nType == 4)
        {
            FlushAttr();
        }
        else if (nType == 5)
            FlushBattle();
    }

    public void FlushAttr()
    {
        // A talent bonus, looked up per attribute id, is added to the shown attack, defense and
        // magic defense; magic attack adds it too, except for one profession value, which shows 0.
        HeroData data = GameManager.Instance.heroDataPool;
        int nPlusAttr = 0;

        if (m_eType == eType.SELF_PLAYER)
        {
            // 防具生命
            m_TxtLife.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_DEFENSE_LIFE), data.GetLife(), data.GetMaxLife());

            // 法力值
            if (data.HeroUserInfo.ucProfession != 20u)
            {
                // One profession value shows a fixed string instead of mana numbers.
                m_TxtMana.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_MAGIC_HP), data.GetMana(), data.GetMaxMana());
            }
            else
            {
                m_TxtMana.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_PHYSICS_OBJ));
            }
            // 物理攻击
            nPlusAttr = data.GetTalenAddattr(GameLogic.Define.ATTR_ID_ADD_MAX_ATK);
            m_TxtAtk.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_PHYS_ATTACK), data.GetMaxAtk() + nPlusAttr);

            // 物理防御
            nPlusAttr = data.GetTalenAddattr(GameLogic.Define.ATTR_ID_ADD_DEF);
            m_TxtDef.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_PHYS_DEFENSE), data.GetDef() + nPlusAttr);

            // 魔法攻击
            nPlusAttr = data.GetTalenAddattr(GameLogic.Define.ATTR_ID_ADD_MAX_MAGICATK);
            if (data.HeroUserInfo.ucProfession != 50u)
            {
                m_TxtMagicAtk.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_MAGIC_ATTACK), data.GetMaxMagicAtk() + nPlusAttr);
            }
            else
            {
                m_TxtMagicAtk.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_MAGIC_ATTACK), 0);
            }

            // 魔防
            nPlusAttr = data.GetTalenAddattr(GameLogic.Define.ATTR_ID_ADD_MAX_MAGICDEF);
            m_TxtMagicDef.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_MAGIC_DEFENSE), data.GetMagicDef() + nPlusAttr);

            // 五行
            uint elementPoint = 0;
            int elementType = 0;
            data.GetMaxElement(ref elementPoint, ref elementType);
            // elementType 0 to 3 picks one of four strings; any other type with points above zero
            // leaves the previous text in place.
            if (elementPoint > 0)
            {
                if (elementType == 0)
                {
                    m_TxtElement.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_POWER), elementPoint);
                }
                else if (elementType == 1)
                {
                    m_TxtElement.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_EARTH), elementPoint);
                }
                else if (elementType == 2)
                {
                    m_TxtElement.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_WOOD), elementPoint);
                }
                else if (elementType == 3)
                {
                    m_TxtElement.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_WATER), elementPoint);
                }
            }
            else
            {
                m_TxtElement.text = ND.GET_STR(ND.GAME_STR.STR_NO_ELEMENT);
            }
        }
        else if (m_eType == eType.OHTER_PLAYER)
        {
            // Combat stats are not shown for a viewed player; the fields are blanked so values
            // from the hero's view do not remain.
            m_TxtLife.text = "";
            m_TxtMana.text = "";
            m_TxtAtk.text = "";
            m_TxtDef.text = "";
            m_TxtMagicAtk.text = "";
            m_TxtMagicDef.text = "";
            m_TxtElement.text = "";
        }

    }

    private void FlushSysInfo()
    {
        if (m_eType == eType.SELF_PLAYER)
        {
            // The syndicate name comes straight from the pool; only the rank line depends on the
            // title lookup.
            m_TxtSysName.text = GameManager.Instance.heroDataPool.m_strSysName;

            // -1 marks missing syndicate data or attribute info; the rank text is then blanked and
            // the method returns before the title lookup.
            int iTitle;
            if (GameManager.Instance.syndicateData != null && GameManager.Instance.syndicateData.synAttrInfo != null)
            {
                iTitle = GameManager.Instance.syndicateData.synAttrInfo.ucMemberTitle;
            }
            else
            {
                iTitle = -1;
            }

            if (iTitle == -1)
            {
                m_TxtSysRankName.text = "";
                return;
            }
            m_TxtSysRankName.text = SynMemberTitleResource.GetInstance().GetTitle(iTitle,
                GameManager.Instance.syndicateData.synAttrInfo.usRank);
        }
        else if (m_eType == eType.OHTER_PLAYER)
        {
            HeroData data = GameManager.Instance.heroDataPool;
            m_TxtSysName.text= GameManager.Instance.heroDataPool.PlayerDummy.m_strSysName;
            // The viewed player's title and rank are looked up unconditionally, both cast to int.
            int iTitle = (int)data.PlayerDummy.m_ucMemberTitle;
            m_TxtSysRankName.text = SynMemberTitleResource.GetInstance().GetTitle(iTitle, (int)data.PlayerDummy.m_usSynRank);
        }
    }

    private void FlushFamily()
    {
        HeroData data = GameManager.Instance.heroDataPool;
        string strValue = "";
        if (m_eType == eType.SELF_PLAYER)
        {
            strValue = data.m_strFamilyName;
        }
        else if (m_eType == eType.OHTER_PLAYER)
        {
            strValue = data.PlayerDummy.m_strFaimlyName;
        }
        
        // A null or empty family name shows the shared 'none' string.
        if (string.IsNullOrEmpty(strValue))
            strValue = ND.GET_STR(ND.GAME_STR.STR_NONE);
        m_TxtFamily.text = strValue;
    }

    private void FlushBattle()
    {
        // Starts from the hero's best battle level and replaces it only in viewed-player mode.
        uint ilevel = GameManager.Instance.heroDataPool.m_nBestBattleLev;
        if (m_eType == eType.OHTER_PLAYER)
        {
            ilevel = GameManager.Instance.heroDataPool.PlayerDummy.m_BattleLev;
        }
        m_TxtBattleLev.text = string.Format(ND.GET_STR(ND.GAME_STR.STR_BATTLE_LEVEL), ilevel);
    }

    private void FlushMate()
    {
        // Defaults to the 'none' string, which is kept when the selected mate name is null or
        // empty.
        string strValue = ND.GET_STR(ND.GAME_STR.STR_NONE);

        HeroData data = GameManager.Instance.heroDataPool;
        if (m_eType == eType.SELF_PLAYER)
        {
            if (!string.IsNullOrEmpty(data.HeroMate))
                strValue = data.HeroMate;
        }
        else if (m_eType == eType.OHTER_PLAYER)
        {
            if (!string.IsNullOrEmpty(data.PlayerDummy.MateName))
                strValue = data.PlayerDummy.MateName;
        }
        m_TxtMateName.text = strValue;
    }

    private void FlushEquip()
    {
        GameManager gameManager = GameManager.Instance;
        // Uses the hero's equipment by default, replaced by PlayerDummy's in viewed-player mode.
        EquipItems equip = gameManager.heroDataPool.m_Equipment;
        if (m_eType == eType.OHTER_PLAYER)
            equip = gameManager.heroDataPool.PlayerDummy.m_Equipment;

        // Left grid i shows the item at slot m_LeftEquipPos[i]; an empty slot still calls Flush
        // with null and the slot id, so that grid is updated for the empty slot too.
        for (int i = 0; i < m_LeftEquipPos.Count; i++)
        {
            WndEquipGrid wndEquipGrid = leftEquipList[i];
            if (wndEquipGrid != null)
            {
                 
                Item pItem = equip.GetEquipment((uint)m_LeftEquipPos[i]);
                if (pItem != null)
                {
                    wndEquipGrid.Flush(pItem, (uint)m_LeftEquipPos[i]);
                }
                else
                {
                    wndEquipGrid.Flush(null, (uint)m_LeftEquipPos[i]);
                }
            }
        }
        for (int i = 0; i < m_RightEquipPos.Count; i++)
        {
            WndEquipGrid wndEquipGrid = rightEquipList[i];
            if (wndEquipGrid != null)
            {
                Item pItem = equip.GetEquipment((uint)m_RightEquipPos[i]);
                if (pItem != null)
                {
                    wndEquipGrid.Flush(pItem, (uint)m_RightEquipPos[i]);
                }
                else
                {
                    wndEquipGrid.Flush(null, (uint)m_RightEquipPos[i]);
                }
            }
        }
    }
    public override void Leave()
    {
        base.Leave();
        // Leaving also closes any tip popups opened through ND.
        ND.CloseTips();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        // Deadline checks run only in viewed-player mode.
        if (m_eType == eType.SELF_PLAYER)
        {
            return;
        }

        lastTime += Time.deltaTime;
        // The timer resets to 0 rather than subtracting one second, so leftover time is dropped:
        // 1.02 s accumulated triggers a check and the count restarts from 0.
        if (lastTime >= 1)
        {
            lastTime = 0;
        }
        else
        {
            return;
        }
        GameManager gameManager = GameManager.Instance;

        // Each equipped item of the viewed player goes to GameManager.UpdateDeadLineTime in index
        // order; nothing runs when PlayerDummy or its equipment is null.
        if (gameManager.heroDataPool.PlayerDummy != null)
        {
            EquipItems equips = gameManager.heroDataPool.PlayerDummy.m_Equipment;

            if (equips != null)
            {
                int itemAmount = equips.GetItemAmount();
                for (int i = 0; i < itemAmount; ++i)
                {
                    bool needUpgrade = false;
                    GameManager.UpdateDeadLineTime(equips.GetItemByIndex(i), out needUpgrade);
                }
            }
        }
    }
}
