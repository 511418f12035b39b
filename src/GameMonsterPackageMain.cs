/*
 * Hosts a monster package window with two tabs, a backpack-and-hatching panel and a repository
 * panel, and only one of them is active at a time. A tab button sets m_PackageState, then FlushTop
 * restyles the tab buttons and Flush activates and initialises the matching panel. Monster package
 * notices broadcast through MessageHelper go to both panels, whichever one is shown. The listener
 * is added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using Network;
using Network.Packet;
using ProtoBuf;
using Data;
using GameLogic;
using ProtobufPacket;
using ProtoTable;
using UnityEngine.UI;

public class GameMonsterPackageMain : GUIBaseWindow
{
    //------Enum
    public enum FlushType
    {
        Flush_PetPackage = 0, //宠物背包
        FLush_Init,           //宠物孵化场
        Flush_WndBrood        //宠物育成
    }


	/// <summary>
	/// Payload of the MonsterPackage message: a refresh type plus one related integer, passed
	/// unchanged to both panels.
	/// </summary>
	public struct NoticeInfo
	{
		public FlushType    nType;  //刷新类型
        public int          nData;  //相关数据
	}

    public enum eFlushState
    {
        FLUSH_GRID_NONE = 0,
        FLUSH_GRID_MAIN,
        FLUSH_GRID_SUB,
    }

    //------UI组件
    //通用部分
    public MonsterBackpack     backpackAndHatchingPanel;
    public GameMonsterRepository repositoryPanel;

    public Image m_btnPackage;  // 背包
    public Image m_btnStorgePackage; // 仓库

    public Text btnPackageText;
    public Text btnStorageText;

	public enum PACKAGE_STATE
    {
        PACKAGE_MBG = 0,
        PACKAGE_MSTORGE,
    }

    PACKAGE_STATE m_PackageState;

    // Use this for initialization
    void Awake()
    {
		// Registered in Awake and removed in OnDestroy with the same handler, so notices reach the
		// panels for the whole lifetime of the window.
		MessageHelper.AddListener<NoticeInfo>(MessageName.MonsterPackage, FlushNetwork);
    }

	void FlushNetwork(NoticeInfo arg) 
	{
		// Both panels receive every notice, including the inactive one.
		backpackAndHatchingPanel.FlushNetwork(arg);
		repositoryPanel.FlushNetwork(arg);
	}

    void OnDestroy()
    {
		MessageHelper.RemoveListener<NoticeInfo>(MessageName.MonsterPackage, FlushNetwork);
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void Init(CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
    {
        // Always opens on the backpack tab; initInfo and bIsReturn are not used here.
        OnBtnBgPackage();
    }
	public override void Leave ()
	{
		// The repository panel leaves before the base window runs its own leave.
		repositoryPanel.Leave ();
		base.Leave ();
	}

    /// <summary>
    /// Unlike Flush, this passes the caller's init info and return flag on to the backpack panel.
    /// </summary>
    public void SwitchToBackpack(CppMsg.CppMsgStrInfo initInfo , bool bIsReturn)
    {
        backpackAndHatchingPanel.gameObject.SetActive(true);
        repositoryPanel.gameObject.SetActive(false);

		backpackAndHatchingPanel.Init(initInfo , bIsReturn);
    }

    public void SwitchToRepository()
    {
        backpackAndHatchingPanel.gameObject.SetActive(false);
        repositoryPanel.gameObject.SetActive(true);

        repositoryPanel.Init();

    }

    public void OnBtnBgPackage()
    {
        // The state has to be set first, because FlushTop and Flush both branch on it.
        m_PackageState = PACKAGE_STATE.PACKAGE_MBG;
        FlushTop();
        Flush();
    }

    public void OnBtnStorgePackage()
    {
        m_PackageState = PACKAGE_STATE.PACKAGE_MSTORGE;
        FlushTop();
        Flush();
    }

    void FlushTop()
    {
        // Only the selected tab's background image is enabled, and both labels get text that
        // depends on which tab is selected.
        if (m_PackageState == PACKAGE_STATE.PACKAGE_MBG)
        {
            // image
            m_btnPackage.enabled = true;
            m_btnStorgePackage.enabled = false;

            btnPackageText.text = ND.GET_STR(20042);
            btnStorageText.text = ND.GET_STR(20045);
        }
        else if(m_PackageState == PACKAGE_STATE.PACKAGE_MSTORGE)
        {
            m_btnPackage.enabled = false;
            m_btnStorgePackage.enabled = true;

            btnPackageText.text = ND.GET_STR(20043);
            btnStorageText.text = ND.GET_STR(20044);
        }
    }

    public override void Flush()
    {
        // A state outside the two cases leaves both panels untouched.
        switch (m_PackageState)
        {
            case PACKAGE_STATE.PACKAGE_MBG:
                {
                    // 背包和孵化场
                    backpackAndHatchingPanel.gameObject.SetActive(true);
                    repositoryPanel.gameObject.SetActive(false);

                    // Passes null and false, so the backpack panel starts without init info.
                    backpackAndHatchingPanel.Init(null, false);
                    break;
                }
            case PACKAGE_STATE.PACKAGE_MSTORGE:
                {
                    // 仓库
                    backpackAndHatchingPanel.gameObject.SetActive(false);
                    repositoryPanel.gameObject.SetActive(true);

                    repositoryPanel.Init();
                    break;
                }
        
        }

    }
}
