using GameLogic.LogicObj;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's main window, where the login lands and the game windows return to: the hero's name, level
/// and money as the game server last sent them, the newest chat line, the newest pigeon, and the friend and
/// enemy groups fed from GameManager.friendData/enemyData.
/// </summary>
public class GameMainDlg : GUIBaseWindow
{
    public Text txtHero;
    public Text txtChat;
    public Text txtPigeon;
    public SocialContactGroupButton friendGroup;
    public SocialEnemyGroupButton enemyGroup;

    void Awake()
    {
        MessageHelper.AddListener(MessageName.RefreshChatPanelAtMainPanel, RefreshChat);
        MessageHelper.AddListener(MessageName.RefreshPegionPanelAtMainPanel, RefreshPigeon);
        MessageHelper.AddListener<Contact, bool>(MessageName.FriendDataChange, FriendChange);
        MessageHelper.AddListener<Enemy, bool>(MessageName.EnemyDataChange, EnemyChange);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.RefreshChatPanelAtMainPanel, RefreshChat);
        MessageHelper.RemoveListener(MessageName.RefreshPegionPanelAtMainPanel, RefreshPigeon);
        MessageHelper.RemoveListener<Contact, bool>(MessageName.FriendDataChange, FriendChange);
        MessageHelper.RemoveListener<Enemy, bool>(MessageName.EnemyDataChange, EnemyChange);
    }

    /// <summary>Fills both groups again from the hero's lists.</summary>
    public override void Flush()
    {
        GameManager gameMgr = Singleton<GameManager>.Instance;
        friendGroup.ClearOldData();
        foreach (Contact contact in gameMgr.friendData.friends)
        {
            friendGroup.Add(contact);
        }
        enemyGroup.ClearOldData();
        foreach (Enemy enemy in gameMgr.enemyData.enemies)
        {
            enemyGroup.Add(enemy);
        }
    }

    protected override void OnUpdate()
    {
        HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
        txtHero.text = string.Format(ND.GET_STR(31100), hero.HeroName, hero.HeroUserInfo.ucLevel, hero.m_Money, hero.m_EMoney, hero.m_TokenMoney);
    }

    // The line just added to the chat history.
    private void RefreshChat()
    {
        System.Collections.Generic.List<ChatHistoryItem> items = GameDataPool.Instance.chatHistory.items;
        ChatHistoryItem item = items[items.Count - 1];
        txtChat.text = string.Format(ND.GET_STR(31232), item.SenderName, item.ReceiverName, item.ContentText);
    }

    // The pigeon just added to the chat history.
    private void RefreshPigeon()
    {
        System.Collections.Generic.List<ChatHistoryItem> items = GameDataPool.Instance.chatHistory.items;
        ChatHistoryItem item = items[items.Count - 1];
        txtPigeon.text = string.Format(ND.GET_STR(31233), item.SenderName, item.ContentText);
    }

    private void FriendChange(Contact contact, bool bNew)
    {
        if (bNew)
        {
            friendGroup.Add(contact);
        }
        else
        {
            friendGroup.ChangeOnlineState(contact);
        }
    }

    private void EnemyChange(Enemy enemy, bool bNew)
    {
        if (bNew)
        {
            enemyGroup.Add(enemy);
        }
        else
        {
            enemyGroup.ChangeOnlineState(enemy);
        }
    }
}
