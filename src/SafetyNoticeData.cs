using System.Collections.Generic;
using System.Linq;
using NetMsg;
using AppLogic;
using AppLogic.MainScene.Common;
using AppLogic.MainScene.Passport;

/// <summary>
/// The kinds of security notice; the server sends them as numbers in this order.
/// </summary>
public enum SafetyNoticeType
{
    NotifyType_Offline = 0,
    NotifyType_Bind,
    NotifyType_UBind,
    NotifyType_lockGame,
    NotifyType_lockLogin,
    NotifyType_UnlockGame,
    NotifyType_UnlockLogin,
    NotifyType_Replay,
    NotifyType_SetEmail,
    NotifyType_SetQuestion,
    NotifyType_ChangeSecurePhoneApplay,
    NotifyType_ChangeSecurePhone,
    NotifyType_ChangeEmail,
    NotifyType_ChangeQuetion,
    NotifyType_ChangePassword,
    NotifyType_AutoUnlockGame,
    NotifyType_UnbindFromWeb,
    NotifyType_ForgetPwdAppeal,
    NotifyType_ResetBelongAttr,
    NotifyType_ResetAdultAttr,
    NotifyType_ResetPayPwd,
    NotifyType_ClearStorageLockAppeal,
    NotifyType_UnfreezeRole,
    NotifyType_LostEquipAppeal,
    NotifyType_GetBackEquipAppeal,
    NotifyType_BanRoleAppeal,
    NotifyType_UnbanRoleAppeal,
}

/// <summary>
/// One notice: a security notice of a passport (NotifyType, Param) or, with NewNotice 1, a general
/// notice with its own title and content. State 0 is unread, 1 read.
/// </summary>
public class SafetyNotice
{
    public int State;
    public int NewNotice;
    public string TimeStamp;
    public int NotifyType;
    public string Param;
    public string Passport;
    public string title;
    public string content;
}

/// <summary>
/// One row of the notice list: state 0 is the notice of that time stamp, any other state the
/// separator heading the day of that time stamp.
/// </summary>
public class TimeAndData
{
    public int state;
    public int timeStamp;
}

/// <summary>
/// The notices of the bound passports from the app server, newest first, known by their time
/// stamp, and the rows of the notice list made from them.
/// </summary>
public class SafetyNoticeData
{
    private Dictionary<int, SafetyNotice> m_Notices = new Dictionary<int, SafetyNotice>();
    private List<TimeAndData> m_Rows = new List<TimeAndData>();

    public static void RegisterHandler()
    {
        Network.MessageHandlerMgr mgr = Singleton<AppManager>.Instance.appNetwork.msgHandlerMgr;
        // 131 answers the 130 query; 132 and 133 bring one new notice each.
        mgr.RegisterDelegate<MsgNotifysInfoS2C>(131, msg => AppManager.Get().safetyNoticeData.Add(msg.notifys, msg.secureNotifys));
        mgr.RegisterDelegate<MsgNewNotifyS2C>(132, msg => AppManager.Get().safetyNoticeData.Add(new[] { msg.notify }, new SecureNotifyInfo[0]));
        mgr.RegisterDelegate<MsgSecureNotifyS2C>(133, msg => AppManager.Get().safetyNoticeData.Add(new NotifyInfo[0], new[] { msg.notify }));
    }

    /// <summary>
    /// Asks the app server for the notices of the passports bound on this device.
    /// </summary>
    public static void SendQuery()
    {
        MsgNotifysInfoC2S sendMsg = new MsgNotifysInfoC2S();
        PassportInfoMgr passports = Singleton<PassportInfoMgr>.Instance;
        for (int i = 0; i < passports.GetBingPassportCount(); i++)
        {
            sendMsg.passports.Add(passports.GetInfo(i).passportName);
        }
        Singleton<AppManager>.Instance.appNetwork.SendPacket(sendMsg, 130);
    }

    // Notices already known keep their read state.
    private void Add(IEnumerable<NotifyInfo> notifys, IEnumerable<SecureNotifyInfo> secureNotifys)
    {
        foreach (NotifyInfo info in notifys)
        {
            if (!m_Notices.ContainsKey((int)info.time))
            {
                m_Notices[(int)info.time] = new SafetyNotice { NewNotice = 1, TimeStamp = info.time.ToString(), title = info.title, content = info.content };
            }
        }
        foreach (SecureNotifyInfo info in secureNotifys)
        {
            if (!m_Notices.ContainsKey((int)info.time))
            {
                m_Notices[(int)info.time] = new SafetyNotice { TimeStamp = info.time.ToString(), NotifyType = info.notifyType, Param = info.param, Passport = info.passport };
            }
        }

        m_Rows.Clear();
        System.DateTime lastDay = System.DateTime.MinValue;
        foreach (int nTime in m_Notices.Keys.OrderByDescending(t => t))
        {
            System.DateTime day = Base.TimeStamp.StampToDateTime(nTime.ToString()).Date;
            if (day != lastDay)
            {
                m_Rows.Add(new TimeAndData { state = 1, timeStamp = nTime });
                lastDay = day;
            }
            m_Rows.Add(new TimeAndData { state = 0, timeStamp = nTime });
        }

        GuiMainTopPanel.FlashNoticeState();
        GUIBaseWindow dlg = AppMainScene.GetAppCommonDlg(AppMainScene.EnumSubDlgAppCommon.SafetyNoticeDlg);
        if (dlg != null && dlg.gameObject.activeSelf)
        {
            dlg.Flush();
        }
    }

    public int RowCount
    {
        get { return m_Rows.Count; }
    }

    public bool HasUnread()
    {
        return m_Notices.Values.Any(notice => notice.State == 0);
    }

    public TimeAndData GetStateByIndex(int index)
    {
        return m_Rows[index];
    }

    public SafetyNotice GetSafetyNoticeByTimeStamp(int timeStamp)
    {
        SafetyNotice notice;
        m_Notices.TryGetValue(timeStamp, out notice);
        return notice;
    }

    /// <summary>
    /// Marks the notice of that time stamp read.
    /// </summary>
    public void ModifyStateByTimeStamp(int timeStamp)
    {
        SafetyNotice notice = GetSafetyNoticeByTimeStamp(timeStamp);
        if (notice != null)
        {
            notice.State = 1;
        }
    }
}
