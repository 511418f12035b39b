/*
 * Draws one slot of a pet or item grid and turns pointer input into callbacks tagged with the
 * slot's index. The FlushItem overloads and FlushItemNew each begin from ClearImg, which hides
 * every child. For a non-null item they then store the index, callback and item and re-enable only
 * the star text, image, state text, mask and icons that item needs. The pointer handlers only set
 * flags and a press time. Update turns these into EVENT_DOWN after a hold longer than 0.3 seconds,
 * or into EVENT_UP with a possible EVENT_Click on a quick release. The static FitCells grows and
 * shows a list of these cells from the prefab.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using GF_Marco;

/// <summary>
/// 宠物格子
/// </summary>
public class PetItemGrid : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public enum ePetItemEvenType
    {
        EVENT_DOWN,
        EVENT_UP,
        EVENT_Click,
    }
    /// <summary>
    /// Callbacks receive the slot index stored by the last fill, not the cell, so the owner maps
    /// the index back itself.
    /// </summary>
    public delegate void PetItemCallBack(int nIndex, ePetItemEvenType eType);

    public Image m_ImgSeletBg;


    public Image m_ImgItemNoneBg;

    public ImageLoading ItemImage;

    public Image KingIco;
    public Image ImgStarBg;
    public Text TextStar;

    public Image ImgStateBg;
    public Text TextState;

    public Image PanelMask;

    public Image ImgFeed;

    public Image ImgSoul;

    /// <summary>
    /// Set from outside; FlushItem with a MonsterMergeDlg shows m_ImgSeletBg and state text for it,
    /// and Update withholds EVENT_Click while either this or m_bSubItem is true.
    /// </summary>
    public bool m_bMainItem
    {
        get;
        set;
    }

    public bool m_bSubItem
    {
        get;
        set;
    }

    private int m_nIndex;

    /// <summary>
    /// Real time of the last press, or -1 when none is being timed; with -1 any interval computed
    /// in Update exceeds 0.3 seconds.
    /// </summary>
    private float m_fCurrentTime = -1;

    /// <summary>
    /// Set by the pointer handlers and consumed in Update, so every callback runs from Update
    /// rather than from the event handlers.
    /// </summary>
    private bool m_bDown = false;
    private bool m_bUp = false;
    private bool m_bClick = false;
	private MonsterMergeDlg.eFlushState	   m_eFlushState;
    private GameMonsterPackageMain.eFlushState m_eFlushStateBackpack;
	private PetItemCallBack petItemCallback;

    private bool m_bMask;

    private Item m_pItem;

    private bool m_bSelect;

	public void Start()
	{
	}

    /// <summary>
    /// Every fill starts here, so a fill must turn back on each part it shows.
    /// </summary>
    private void ClearImg()
    {
        m_ImgSeletBg.gameObject.SetActive(false);
        m_ImgItemNoneBg.gameObject.SetActive(false);
        ItemImage.gameObject.SetActive(false);
        KingIco.gameObject.SetActive(false);
        ImgStarBg.gameObject.SetActive(false);
        TextStar.gameObject.SetActive(false);
        ImgStateBg.gameObject.SetActive(false);
        TextState.gameObject.SetActive(false);
        PanelMask.gameObject.SetActive(false);
        ImgFeed.gameObject.SetActive(false);
        ImgSoul.gameObject.SetActive(false);
    }

	public void Init()
	{

	}

    /// <summary>
    /// Leaves index, callback and item from any earlier fill as they were.
    /// </summary>
    public void FlushNone()
    {
        ClearImg();
        m_ImgItemNoneBg.gameObject.SetActive(true);
    }

	MonsterMergeDlg m_Parent;


    /// <summary>
    /// Merge-dialog fill: besides the common fields it keeps pParent, whose m_eCheckState and
    /// m_MainPet decide the mask and ImgFeed.
    /// </summary>
    public void FlushItem(Item pItem, int nIndex, PetItemGrid.PetItemCallBack callBack, MonsterMergeDlg.eFlushState flushState,MonsterMergeDlg pParent)
	{
        ClearImg();
        m_Parent = pParent;
        m_nIndex = nIndex;
        petItemCallback = callBack;
        m_pItem = pItem;
        m_eFlushState = flushState;

        // Without m_ItemInfo the type id goes into TextStar, which ClearImg left hidden, and
        // ItemImage gets SetNull.
        if (pItem.m_ItemInfo != null)
        {
            {
                int star = pItem.GetStarLev();
                TextStar.gameObject.SetActive(true);
                ImgStarBg.gameObject.SetActive(true);
                TextStar.text = string.Format(ND.GET_STR(30110), star);
            }
            
            ItemImage.gameObject.SetActive(true);
            m_ImgItemNoneBg.gameObject.SetActive(true);
            ItemImage.SetPetImage(pItem.m_idItemType);
        }
        else
        {
            TextStar.text = pItem.m_idItemType.ToString();
            ItemImage.SetNull();
        }


        m_bMask = false;

        // m_bSelect marks main or sub slots; when both flags are set, the main text wins.
        m_bSelect = false;
        if (m_bMainItem)
        {
            m_ImgSeletBg.gameObject.SetActive(true);
            TextState.gameObject.SetActive(true);
            ImgStateBg.gameObject.SetActive(true);
            TextState.text = ND.GET_STR(30089);
            m_bSelect = true;
        }
        else if (m_bSubItem)
        {
            m_ImgSeletBg.gameObject.SetActive(true);
            TextState.gameObject.SetActive(true);
            ImgStateBg.gameObject.SetActive(true);
            TextState.text = ND.GET_STR(30090);
            m_bSelect = true;
        }
        // The PetMgr checks fill showGoldFeed by reference; for other flush states it stays false
        // and ImgFeed is hidden.
        bool showGoldFeed = false;
        switch (m_eFlushState)
        {
            case MonsterMergeDlg.eFlushState.FLUSH_GRID_NONE:
                {
                    bool godMode = pParent.m_eCheckState == MonsterMergeDlg.eCheckState.CHECK_GOD;
                    // CHECK_PET uses the god-soul check, and any other check state uses
                    // CheckMainState with godMode true only for CHECK_GOD; a failed check masks
                    // the slot.
                    if (pParent.m_eCheckState == MonsterMergeDlg.eCheckState.CHECK_PET)
                    {
                        m_bMask = !GameLogic.LogicObj.PetMgr.CheckMainStateByGodSoul(pItem, ref showGoldFeed, false);
                    }
                    else
                    {
                        m_bMask = !GameLogic.LogicObj.PetMgr.CheckMainState(pItem, ref showGoldFeed, false, godMode);
                    }
                    break;
                }
            case MonsterMergeDlg.eFlushState.FLUSH_GRID_MAIN:
            case MonsterMergeDlg.eFlushState.FLUSH_GRID_SUB:
                {
                    GameManager gameMgr = Singleton<GameManager>.Instance;
                    // PetRebuildCondition must hold at least four entries, or the indexing throws
                    // ArgumentOutOfRangeException.
                    List<long> rebuildCondition = gameMgr.petMgr.PetRebuildCondition;
                    var searchIndex1 = rebuildCondition[0];
                    var rebuildMinLevel = rebuildCondition[1];
                    var maxSkillLevel = rebuildCondition[2];
                    var monsterSearch = rebuildCondition[3];
                    bool godMode = pParent.m_eCheckState == MonsterMergeDlg.eCheckState.CHECK_GOD;
                    if (pParent.m_eCheckState == MonsterMergeDlg.eCheckState.CHECK_PET)
                    {
                        // Sub slots are checked against the parent's m_MainPet, with the same
                        // CHECK_PET and godMode split.
                        m_bMask = !GameLogic.LogicObj.PetMgr.CheckSubStateByGodSoul(pItem, m_Parent.m_MainPet, ref showGoldFeed, false);
                    }
                    else
                    {
                        m_bMask = !GameLogic.LogicObj.PetMgr.CheckSubState(pItem, m_Parent.m_MainPet, ref showGoldFeed, false, godMode);
                    }
                    
                    break;
                }
            default: break;

        }
        ImgFeed.gameObject.SetActive(showGoldFeed);


        // In this fill, main and sub slots are not left masked: m_bSelect hides the mask again.
        PanelMask.gameObject.SetActive(m_bMask);
        if (m_bSelect)
        {
            PanelMask.gameObject.SetActive(false);
        }
        // KingIco shows only when DynamicRank equals 1.
        if (m_pItem.DynamicRank == 1)
        {
            KingIco.gameObject.SetActive(true);
        }

        if (m_pItem.IsSouldMainPet)
        {
            ImgSoul.gameObject.SetActive(true);
        }
	}

    /// <summary>
    /// Backpack fill: no parent, the image kind follows the item's package type, and the slot is
    /// masked only when MonsterLife is 0 or less; main and sub flags are not applied.
    /// </summary>
    public void FlushItem(Item pItem, int nIndex, PetItemGrid.PetItemCallBack callBack, GameMonsterPackageMain.eFlushState flushState)
    {
        ClearImg();

        m_nIndex = nIndex;
        petItemCallback = callBack;
        m_pItem = pItem;
        m_eFlushStateBackpack = flushState;

        if (pItem.m_ItemInfo != null)
        {
            {
                int star = pItem.GetStarLev();
                TextStar.gameObject.SetActive(true);
                ImgStarBg.gameObject.SetActive(true);
                TextStar.text = string.Format(ND.GET_STR(30110), star);
            }

            ItemImage.gameObject.SetActive(true);
            m_ImgItemNoneBg.gameObject.SetActive(true);
            if (pItem.GetPackageType() == ItemContainer.Type.PACKAGE_PET)
            {
                ItemImage.SetPetImage(pItem.m_idItemType);
            }
            else
            {
                ItemImage.SetItemImage(pItem.m_idItemType);
            }
            
        }
        else
        {
            TextStar.text = pItem.m_idItemType.ToString();
            ItemImage.SetNull();
        }


        m_bMask = false;

        ImgFeed.gameObject.SetActive(false);

        if (m_pItem.MonsterLife <= 0)
        {
            m_bMask = true;
        }
        PanelMask.gameObject.SetActive(m_bMask);
        if (m_pItem.DynamicRank == 1)
        {
            KingIco.gameObject.SetActive(true);
        }

        if (m_pItem.IsSouldMainPet)
        {
            ImgSoul.gameObject.SetActive(true);
        }

    }


    public bool CheckState()
    {
        return false;
    }




	/// <summary>
	/// Presses are tracked only once a fill has bound a callback; each press clears the up and
	/// click flags and starts the timer.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
    {
        if (petItemCallback != null)
        {
            m_bDown = true;
            m_bUp = false;
            m_bClick = false;
            
            m_fCurrentTime = Time.realtimeSinceStartup;

        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (petItemCallback != null)
        {
            m_bDown = false;
            m_bUp = true;

        }
    }

    /// <summary>
    /// The EventSystem sends a click only when press and release land on the same object, and
    /// Update requires this flag before EVENT_Click.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        if (petItemCallback != null)
        {
            m_bClick = true;
        }
    }

    public void Update()
    {

        if (m_bDown)
        {
            
            // Checked every frame while held: a press at 10.0 s fires EVENT_DOWN once, on the
            // first frame after 10.3 s.
            float interval = Time.realtimeSinceStartup - m_fCurrentTime;

            if (interval > 0.3f)
            {
                //是长按	
                m_bDown = false;
                // With -1 the release interval is at least one second, so a long press cannot also
                // count as a click.
                m_fCurrentTime = -1;
                if (petItemCallback != null)
                {
                    petItemCallback(m_nIndex, ePetItemEvenType.EVENT_DOWN);
                }
            }

        }
        else if(m_bUp)
        {
            if (petItemCallback != null)
            {
                // EVENT_UP fires on every release, before the click test and also after a long
                // press.
                petItemCallback(m_nIndex, ePetItemEvenType.EVENT_UP);
              
                float interval = Time.realtimeSinceStartup - m_fCurrentTime;

                //抬起时候间隔不大于0.3就认为是点击
                if (interval <= 0.3f)
                {
                    // A click needs release within 0.3 seconds, the click flag, an item and a slot
                    // that is neither main nor sub; e.g. press at 5.00 s and release at 5.20 s
                    // give 0.20 and fire EVENT_Click.
                    if (m_bClick)
                    {
                        if (m_pItem != null)
                        {
                            if (!m_bMainItem && !m_bSubItem)
                            {
                                petItemCallback(m_nIndex, ePetItemEvenType.EVENT_Click);
                            }
                                
                        }

                    }
                }
               }


            // Flags reset even with no callback, so they do not carry into the next press.
            m_bUp = false;
            m_bClick = false;
            m_fCurrentTime = -1;
        }
       
    }

    /// <summary>
    /// Makes cells from the cell prefab under the parent until the list holds nCount, named after strName and
    /// their number, and shows the first nCount of them.
    /// </summary>
    public static void FitCells(List<PetItemGrid> cells, int nCount, Transform parent, string strName)
    {
        // The loop starts at cells.Count, so numbering continues: with 3 cells and nCount 5 the
        // new ones are named strName 4 and 5; the prefab is loaded for each new cell.
        for (int i = cells.Count; i < nCount; i++)
        {
            PetItemGrid cell = Instantiate(ResManager.LoadAsset<GameObject>("Prefab/GUI/MonsterMerge/PetItemGrid.prefab")).GetComponent<PetItemGrid>();
            cell.name = strName + " " + (i + 1);
            cell.transform.SetParent(parent, false);
            cells.Add(cell);
        }
        for (int i = 0; i < cells.Count; i++)
        {
            // Extra cells stay in the list, hidden, for reuse when nCount grows again.
            cells[i].gameObject.SetActive(i < nCount);
        }
    }

    /// <summary>
    /// Swaps m_ImgSeletBg and m_ImgItemNoneBg; mask, m_bSelect and the state text are left alone.
    /// </summary>
    public void SetSelectState(bool bSelect)
    {
        m_ImgSeletBg.gameObject.SetActive(bSelect);
        m_ImgItemNoneBg.gameObject.SetActive(!bSelect);
    }

    /// <summary>
    /// Package-panel fill: a null item shows an empty slot; otherwise it matches the backpack
    /// FlushItem without storing a flush state.
    /// </summary>
    public void FlushItemNew(Item pItem, int nIndex, PetItemGrid.PetItemCallBack callBack)
    {
        if(pItem==null)
        {
            FlushNone();
            return;
        }
        ClearImg();

        m_nIndex = nIndex;
        petItemCallback = callBack;
        m_pItem = pItem;

        if (pItem.m_ItemInfo != null)
        {
            {
                int star = pItem.GetStarLev();
                TextStar.gameObject.SetActive(true);
                ImgStarBg.gameObject.SetActive(true);
                TextStar.text = string.Format(ND.GET_STR(30110), star);
            }

            ItemImage.gameObject.SetActive(true);
            m_ImgItemNoneBg.gameObject.SetActive(true);
            if (pItem.GetPackageType() == ItemContainer.Type.PACKAGE_PET)
            {
                ItemImage.SetPetImage(pItem.m_idItemType);
            }
            else
            {
                ItemImage.SetItemImage(pItem.m_idItemType);
            }

        }
        else
        {
            TextStar.text = pItem.m_idItemType.ToString();
            ItemImage.SetNull();
        }


        m_bMask = false;

        ImgFeed.gameObject.SetActive(false);

        if (m_pItem.MonsterLife <= 0)
        {
            m_bMask = true;
        }
        PanelMask.gameObject.SetActive(m_bMask);
        if (m_pItem.DynamicRank == 1)
        {
            KingIco.gameObject.SetActive(true);
        }

        if (m_pItem.IsSouldMainPet)
        {
            ImgSoul.gameObject.SetActive(true);
        }
    }
}
