using Network;
using GameLogic.LogicObj;

/// <summary>
/// The embedded game client's top: its network to the game server, the login state and the hero's data.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public NetWorkLogic gameNetwork;

    // True while logging in to the game: the game network traces the messages it receives.
    public bool IsDoingLoginGame;

    // The versions (regions) of the game that the player chooses from.
    public ServerConfigXML serverConfigXML = new ServerConfigXML();

    // The hero and what the game server has sent of it.
    public HeroData heroDataPool = new HeroData();

    public PetMgr petMgr = new PetMgr();

    public MyGameData myGameData = new MyGameData();

    public FriendData friendData = new FriendData();

    public EnemyData enemyData = new EnemyData();

    public SyndicateData syndicateData = new SyndicateData();

    public SynMemberData synMemberData = new SynMemberData();

    public HeroAttribute heroAttribute = new HeroAttribute();

    // The handlers on CppMsgReceiver, which outlives a start, are registered once.
    private bool m_bHandlersRegistered;

    /// <summary>
    /// Creates the game network and a hero not yet logged in, and registers the game's message handlers;
    /// called at the start.
    /// </summary>
    public void Init()
    {
        if (gameNetwork != null)
        {
            gameNetwork.DisconnectServer();
        }
        gameNetwork = new NetWorkLogic(true, false, true);
        heroDataPool = new HeroData();
        friendData = new FriendData();
        enemyData = new EnemyData();
        IsDoingLoginGame = false;
        GameLogic.GameAppConst.bGameNetworkMonitor = Singleton<GameContents>.Instance.commonConfig.GetNValue("GameNetworkMonitor") != 0;
        Network.StructMsg.MsgFriendInfo.RegisterHandler();
        if (m_bHandlersRegistered)
        {
            return;
        }
        m_bHandlersRegistered = true;

        // The game server's message handlers register here, once.
        Network.StructMsg.MsgAction.RegisterHandler();
        Network.StructMsg.MsgEudPackage.RegisterHandler();
        Network.StructMsg.MsgEudemonAttrib.RegisterHandler();
        Network.StructMsg.MsgFamily.RegisterHandler();
        Network.StructMsg.MsgFamilyAttrInfo.RegisterHandler();
        Network.StructMsg.MsgFriend.RegisterHandler();
        Network.StructMsg.MsgItemInfo.RegisterHandler();
        Network.StructMsg.MsgItem.RegisterHandler();
        Network.StructMsg.MsgMessageList.RegisterHandler();
        Network.StructMsg.MsgOfficialEud.RegisterHandler();
        Network.StructMsg.MsgPlayer.RegisterHandler();
        Network.StructMsg.MsgSynMemberInfo.RegisterHandler();
        Network.StructMsg.MsgSynProfferAttrib.RegisterHandler();
        Network.StructMsg.MsgSyndicate.RegisterHandler();
        Network.StructMsg.MsgSyndicateAttributeInfo.RegisterHandler();
        Network.StructMsg.MsgTalk.RegisterHandler();
        Network.StructMsg.MsgUserInfo.RegisterHandler();
        Network.StructMsg.MsgUserAttrib.RegisterHandler();
        MsgSyndicateInfo.RegisterHandler();
        Network.StructMsg.MsgAction2.RegisterHandler();
        Network.StructMsg.MsgDataArray.RegisterHandler();
    }

    /// <summary>A line of the system channel, shown as a tip.</summary>
    public void SysTalkShowTip(string strText)
    {
        ND.ShowTip(strText);
    }

    /// <summary>
    /// Counts an item's deadline down to now; bNeedUpdate tells that its remaining time has changed.
    /// </summary>
    public static void UpdateDeadLineTime(Item item, out bool bNeedUpdate)
    {
        bNeedUpdate = item != null && item.UpdateDeadLine();
    }
}
