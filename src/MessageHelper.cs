/*
 * Passes UI events between windows by name. AddListener and RemoveListener file a handler under
 * its name through Add and Remove. Each Broadcast overload gets its handlers from Listeners, which
 * keeps only delegates of exactly the Action type that overload calls, and runs them in the order
 * they were added. The listeners live in one static dictionary that every caller shares;
 * MonsterMergeDlg, for one, adds its handler in Awake and removes it in OnDestroy. MessageName
 * holds the event names used as keys.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The UI event bus: listeners are added under an event name with 0 to 3 argument types, and a
/// broadcast reaches every listener of that name that takes exactly those argument types.
/// </summary>
public static class MessageHelper
{
    /// <summary>
    /// Keyed by event name. Each list holds handlers of mixed Action types in the order added,
    /// duplicates included, and stays in the dictionary even after it empties.
    /// </summary>
    private static Dictionary<string, List<Delegate>> m_Listeners = new Dictionary<string, List<Delegate>>();

    public static void AddListener(string eventType, Action handler) { Add(eventType, handler); }
    public static void AddListener<T>(string eventType, Action<T> handler) { Add(eventType, handler); }
    public static void AddListener<T, U>(string eventType, Action<T, U> handler) { Add(eventType, handler); }
    public static void AddListener<T, U, V>(string eventType, Action<T, U, V> handler) { Add(eventType, handler); }

    public static void RemoveListener(string eventType, Action handler) { Remove(eventType, handler); }
    public static void RemoveListener<T>(string eventType, Action<T> handler) { Remove(eventType, handler); }
    public static void RemoveListener<T, U>(string eventType, Action<T, U> handler) { Remove(eventType, handler); }
    public static void RemoveListener<T, U, V>(string eventType, Action<T, U, V> handler) { Remove(eventType, handler); }

    public static void Broadcast(string eventType)
    {
        // Handlers run in the order of their AddListener calls; one that throws stops the rest of
        // this broadcast.
        foreach (Action handler in Listeners<Action>(eventType))
        {
            handler();
        }
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        // T comes from the call or from the argument's static type and must equal the listener's
        // exactly: a listener added as Action<object> is not reached by Broadcast(name, "text"),
        // whose T is string.
        foreach (Action<T> handler in Listeners<Action<T>>(eventType))
        {
            handler(arg1);
        }
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        foreach (Action<T, U> handler in Listeners<Action<T, U>>(eventType))
        {
            handler(arg1, arg2);
        }
    }

    public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        foreach (Action<T, U, V> handler in Listeners<Action<T, U, V>>(eventType))
        {
            handler(arg1, arg2, arg3);
        }
    }

    private static void Add(string eventType, Delegate handler)
    {
        List<Delegate> list;
        // A null eventType throws ArgumentNullException here, from the dictionary.
        if (!m_Listeners.TryGetValue(eventType, out list))
        {
            list = new List<Delegate>();
            m_Listeners[eventType] = list;
        }
        // Nothing checks for an earlier copy, so adding the same handler twice makes each
        // broadcast call it twice.
        list.Add(handler);
    }

    private static void Remove(string eventType, Delegate handler)
    {
        List<Delegate> list;
        if (m_Listeners.TryGetValue(eventType, out list))
        {
            // Delegates compare by target and method, so a delegate made anew from the same method
            // group, as MonsterMergeDlg makes in Awake and OnDestroy, finds the one added. Only
            // the first match is removed.
            list.Remove(handler);
        }
    }

    // A copy, so that a listener may add or remove listeners while the broadcast runs.
    private static List<D> Listeners<D>(string eventType) where D : Delegate
    {
        List<D> result = new List<D>();
        List<Delegate> list;
        if (m_Listeners.TryGetValue(eventType, out list))
        {
            foreach (Delegate handler in list)
            {
                // An exact type test, not assignability, so an Action<T> and an Action<T, U> filed
                // under one name never receive each other's broadcasts.
                if (handler.GetType() == typeof(D))
                {
                    result.Add((D)handler);
                }
            }
        }
        // Empty when the name was never added, so broadcasting that name does nothing.
        return result;
    }
}

/// <summary>
/// The names of the UI events.
/// </summary>
public static class MessageName
{
    /// <summary>
    /// The string value, not the field, is the dictionary key, so a listener and a broadcaster meet
    /// by string equality.
    /// </summary>
    public static string BGPACKAGEEx = "BGPACKAGEEx";
    public static string EnemyDataChange = "EnemyDataChange";
    public static string FriendDataChange = "FriendDataChange";
    public static string IntegralChange = "IntegralChange";
    public static string LoginGameServerFail = "LoginGameServerFail";
    public static string LoginGameServerSucc = "LoginGameServerSucc";
    public static string LoginRecordReceived = "LoginRecordReceived";
    public static string MarketBoothChange = "MarketBoothChange";
    public static string MarketBoothEudAttrReceived = "MarketBoothEudAttrReceived";
    public static string MarketBoothItemClicked = "MarketBoothItemClicked";
    public static string MarketBoothItemUpdate = "MarketBoothItemUpdate";
    public static string MarketBoothNameUpdate = "MarketBoothNameUpdate";
    public static string MarketBoothRemoveWait = "MarketBoothRemoveWait";
    public static string MonsterMergeEx = "MonsterMergeEx";
    public static string MonsterPackage = "MonsterPackage";
    public static string NetworkConnectLose = "NetworkConnectLose";
    public static string NetworkConnectServerResult = "NetworkConnectServerResult";
    public static string NovelCheckUpdatesInTitlesReceived = "NovelCheckUpdatesInTitlesReceived";
    public static string NovelContentReceived = "NovelContentReceived";
    public static string NovelCoverImageReceived = "NovelCoverImageReceived";
    public static string NovelDownloadFinish = "NovelDownloadFinish";
    public static string NovelSettingChange = "NovelSettingChange";
    public static string NovelTextRecive = "NovelTextRecive";
    public static string NovelTitleReceived = "NovelTitleReceived";
    public static string PassportInfoHadReflash = "PassportInfoHadReflash";
    public static string RefreshChatPanelAtMainPanel = "RefreshChatPanelAtMainPanel";
    public static string RefreshPegionPanelAtMainPanel = "RefreshPegionPanelAtMainPanel";
    public static string ShopItemListRefresh = "ShopItemListRefresh";
    public static string SyndicateAnnounceMessageReceived = "SyndicateAnnounceMessageReceived";
    public static string SyndicateAttributeInfoReceived = "SyndicateAttributeInfoReceived";
    public static string SyndicateNameReceived = "SyndicateNameReceived";
    public static string SynProfferAttribReceived = "SynProfferAttribReceived";
    public static string UI_RecvPigeonMsg = "UI_RecvPigeonMsg";
    public static string UI_RecvUnPostPigeonMsg = "UI_RecvUnPostPigeonMsg";
    public static string UpdateLookFace = "UpdateLookFace";
    public static string WndPigeonSend = "WndPigeonSend";
    public static string WndPlayer = "WndPlayer";
}
