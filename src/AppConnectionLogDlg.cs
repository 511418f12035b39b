/*
 * Shows the login history of one bound passport as a scrolling list of record rows, grouped under
 * day and year splitter rows, with a pull-to-refresh header and a passport switcher. Init or the
 * static switch entry picks the passport, clears the list and sends history queries. When the
 * LoginRecordReceived message names that passport, UpdateUI rebuilds every row from the records
 * held in AppManager's loginRecordData. Drag callbacks wired in Awake stretch and label the
 * refresh tip, and a long enough pull at the top sends another query. m_CurrOperPassportInfo is
 * the state every handler checks, and Leave clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CppMsg;
using NetMsg;
using AppLogic;
using AppLogic.MainScene.ConnectionLog;
using AppLogic.MainScene.Passport;
using Base;
using MyGUI.CommonDlg;

public class AppConnectionLogDlg : GUIBaseWindow
{
    #region UI组件
    #region 滑动条
    /// <summary>
    /// Prefab component loaded on first use in AddLogItem and reused for every later row.
    /// </summary>
    private AppConnectionLogItem _logItemPrefab;
    public Transform contentNode;
    /// <summary>
    /// Splitter prefab shared by AddSpliter and AddYearSpliter, also loaded once on first use.
    /// </summary>
    private AppConnectionLogSpliter _spliter;
    /// <summary>
    /// Every splitter and row created under contentNode goes into one of these two lists, so
    /// ClearAll can destroy them all before a rebuild or a passport switch.
    /// </summary>
    private List<GameObject> spliterPool = new List<GameObject>();
    private List<AppConnectionLogItem> logPool = new List<AppConnectionLogItem>();
    public ScrollRect scrollRect;
    #endregion
    public ScrollRectDelegate scrollRectDelegate;
    public RectTransform refreshTip;
    
    /// <summary>
    /// Default labels for the refresh tip; Awake replaces them with configured strings when
    /// strDefConfig exists.
    /// </summary>
    private string lastUpdateTag = "上次更新:";
    private string pull = "下拉刷新...";
    private string release = "释放刷新...";

    private const string today = "今天";
    private const string yesterday = "昨天";
    private const string upToDate = "已更新到最新内容";

    public AppConnectionLogInformationDlg infoDlg;

    public GUIConnectionLogPassportInfo guiCurrPassportInfo;
    public GUIConnectionLogPassportList guiPassportList;
    public RectTransform passportInfoRT;
    public RectTransform passportListRT;
    public Image arrow;
    public Text pullrefreshText;
    public Text lastdateText;
    public GameObject noRecord;
    /// <summary>
    /// 内容板1
    /// </summary>
    public RectTransform contentPanel;
    /// <summary>
    /// 内容板2
    /// </summary>
    public RectTransform userPanel;
    /// <summary>
    /// Holds contentPanel's starting anchored Y position, not a height; ChangePanelsHeight offsets
    /// from it and restores it.
    /// </summary>
    private float contentPanelOriginalHeight;
    #endregion
    #region 当前渠道
    /// <summary>
    /// Passport whose records are shown; it is null before Init and after Leave, and then the
    /// record message and drag-end handlers do nothing.
    /// </summary>
    private CppMsgPassportInfo m_CurrOperPassportInfo;
    /// <summary>
    /// Name captured by RefreshAndQueryData; OnEndDrag reads and sets the receiving flag under this
    /// name.
    /// </summary>
    private string strRequestingPassportName;
    #endregion
    #region UI方法
    private void Awake()
    {
        var cfg = GameContents.Get().strDefConfig;
        if (cfg != null)
        {
            pull = cfg.GetStrById(20010u);
            release = cfg.GetStrById(20011u);
            lastUpdateTag = cfg.GetStrById(20012u);
        }
        // The delegate forwards the scroll view's drag events to these handlers, which drive the
        // pull-to-refresh tip.
        scrollRectDelegate.onBeginDrag = OnBeginDrag;
        scrollRectDelegate.onEndDrag = OnEndDrag;
        scrollRectDelegate.onDrag = OnDrag;

        guiCurrPassportInfo.onClicked = ChangePanelsHeight;

        contentPanelOriginalHeight = contentPanel.anchoredPosition.y;
        
        if (infoDlg != null)
        {
            infoDlg.gameObject.SetActive(false);
        }

        // The listener is added here and removed in OnDestroy, so the dialog hears record arrivals
        // for as long as it exists, even while inactive.
        MessageHelper.AddListener<string>(MessageName.LoginRecordReceived, LoginRecordReceived);
    }

    private void OnDestroy()
    {
        MessageHelper.RemoveListener<string>(MessageName.LoginRecordReceived, LoginRecordReceived);
    }

    public void Init()
    {
        if (infoDlg != null)
        {
            infoDlg.gameObject.SetActive(false);
        }
    }

    private void LoginRecordReceived(string arg)
    {
        // Messages for any other passport are ignored, so a reply to a query sent before a switch
        // does not overwrite the list.
        if (m_CurrOperPassportInfo == null || !m_CurrOperPassportInfo.passportName.Equals(arg))
        {
            return;
        }
        UpdateUI();
    }

    private void Start()
    {

        
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        bool pointerOnMenu;
        // On a click, or when a touch ends, while either passport menu is open, a pointer outside
        // both menu rectangles closes the list.
        if((Input.GetMouseButtonDown(0) ||(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended))
            && (passportInfoRT.gameObject.activeInHierarchy || passportListRT.gameObject.activeInHierarchy))
        {
            pointerOnMenu = RectTransformUtility.RectangleContainsScreenPoint(passportInfoRT, Input.mousePosition) ||
            RectTransformUtility.RectangleContainsScreenPoint(passportListRT, Input.mousePosition);
            if (!pointerOnMenu)
                CloseMenuInner();
        }
    }
    
    private void CloseMenuInner()
    {
        guiCurrPassportInfo.HidePassportList();
    }
    #endregion
    #region 功能性方法
    //是否显示channellist
    private void ChangePanelsHeight(bool listClosed) 
    {
        // Opening the list moves the content down by one user panel height for each bound passport
        // beyond the first: with an 80 unit panel and 3 passports, Y becomes the original value
        // minus 160.
        if (!listClosed)
        {
            float sum = userPanel.rect.height * (Singleton<PassportInfoMgr>.Instance.GetBingPassportCount() - 1);
            contentPanel.anchoredPosition = new Vector2(contentPanel.anchoredPosition.x, contentPanelOriginalHeight - sum);
        }
        else
        {
            contentPanel.anchoredPosition = new Vector2(contentPanel.anchoredPosition.x, contentPanelOriginalHeight);
        }
    }

    private void ClearAll()
    {
        for (int i = 0; i < logPool.Count; i++)
        {
            Destroy(logPool[i].gameObject);
        }
        logPool.Clear();

        for (int i = 0; i < spliterPool.Count; i++)
        {
            Destroy(spliterPool[i].gameObject);
        }
        spliterPool.Clear();
    }
    /// <summary>
    /// 刷新显示
    /// </summary>
    private void UpdateUI()
    {
        // Rows are rebuilt from scratch each time, so earlier rows and splitters are destroyed
        // first.
        ClearAll();
        DateTime currDate = DateTime.Now.Date;
        
        List<LoginRecordLog> loginRecordList = null;
        AppManager.Instance.loginRecordData.LoginRecordDic.TryGetValue(m_CurrOperPassportInfo.passportName, out loginRecordList);
        // An absent or empty record list shows the no-record placeholder instead.
        if (loginRecordList != null && loginRecordList.Count>0)
        {
            noRecord.SetActive(false);
            for (int i = 0; i < loginRecordList.Count; i++)
            {
                var item = loginRecordList[i];
                // The first record always gets a day splitter, preceded by a year splitter when
                // its year is before the current UTC year.
                if (i == 0)
                {
                    currDate = TimeStamp.StampToDateTime(item.loginTimestamp.ToString()).Date;
                    if (currDate.Year < DateTime.UtcNow.Year)
                    {
                        AddYearSpliter(currDate.Year);
                    }
                    AddSpliter(item.loginTimestamp.ToString());
                }
                else
                {
                    DateTime dt = TimeStamp.StampToDateTime(item.loginTimestamp.ToString()).Date;
                    // Later records add a splitter only when their date is earlier than the last
                    // date that got one, so records are expected newest first. Same-day records
                    // share one splitter, and a later date adds none. A year splitter comes before
                    // the day splitter when the year drops, for example between a record from this
                    // year and the next one from last year.
                    if (dt < currDate)
                    {
                        if (dt.Year < currDate.Year)
                        {
                            AddYearSpliter(dt.Year);
                        }
                        AddSpliter(item.loginTimestamp.ToString());
                        currDate = dt;
                    }
                }
                // Only the first record is passed as online.
                AddLogItem(item, i == 0);
            }
        }
        else
        {
            noRecord.SetActive(true);
        }

        // Collapses the pull tip in case a refresh drag left it open.
        RefreshTipMoveback();

        // The saved text is what Pull and Release show after the last update label.
        PlayerPreferenceData.ConnectionLogLastUpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// 刷新并请求数据
    /// </summary>
    private void RefreshAndQueryData()
    {
        if (m_CurrOperPassportInfo != null)
        {
            // The name is captured before querying, so the receiving flag set here is the same one
            // OnEndDrag checks before sending again.
            strRequestingPassportName = m_CurrOperPassportInfo.passportName;
            // Records stored locally for the passport are loaded first, and the receiving flag is
            // set before the queries go out.
            AppManager.Instance.loginRecordData.LoadFileByPassportName(strRequestingPassportName);
            AppManager.Instance.loginRecordData.SetIsReceivingMessageByName(strRequestingPassportName, true);
            uint lastLogTime = AppManager.Instance.loginRecordData.GetLastLogTimeByPassportName(m_CurrOperPassportInfo.passportName, 0);
            
            // Two history queries are sent, for slot 0 and slot 1, each starting from the last log
            // time stored for that slot; the results arrive later through LoginRecordReceived.
            MsgLoginRecord.SendQuery(m_CurrOperPassportInfo.passportName, RecordType.RECORD_FETCH_HISTORY, 0, lastLogTime);

            uint lastLogTimeTablet = AppManager.Instance.loginRecordData.GetLastLogTimeByPassportName(m_CurrOperPassportInfo.passportName, 1);
            MsgLoginRecord.SendQuery(m_CurrOperPassportInfo.passportName, RecordType.RECORD_FETCH_HISTORY, 1, lastLogTimeTablet);
        }
    }

    public override void Init(CppMsgStrInfo initInfo, bool bIsReturn)
    {
        base.Init (initInfo, bIsReturn);
        guiPassportList.gameObject.SetActive(false);
        guiCurrPassportInfo.Init();

        // Chooses the passport and sends its queries; the scroll view is then reset to the top,
        // where the normalized position is 1.
        ReflashPassportInfo();

        scrollRect.verticalNormalizedPosition = 1;
    }

    public override void Leave()
    {
        // With no passport set, record arrivals and drag ends do nothing until the next Init.
        m_CurrOperPassportInfo = null;
    }
    #endregion

    #region 发送请求
    public void Initalize()        
    {
        if (Singleton<PassportInfoMgr>.Instance.GetCurrPassport() != null)
        {
            // Asks for today's records of the manager's current passport; nothing is sent when
            // there is none.
            MsgLoginRecord.SendQuery(Singleton<PassportInfoMgr>.Instance.GetCurrPassport().passportName, RecordType.RECORD_TODAY_INIT, 0, 0);
        }
    }
    #endregion
    private void AddLogItem(LoginRecordLog msg, bool online)
    {
        try
        {
            // Exceptions while building a row are logged and swallowed, so the loop in UpdateUI
            // goes on to the next record.
            if (_logItemPrefab == null)
            {
                _logItemPrefab = ResManager.LoadAsset<GameObject>("Prefab/GUI/AppMainScene/AppConnectionLog/AppConnectionLogItem.prefab").GetComponent<AppConnectionLogItem>();
            }
            GameObject pItem = GameObject.Instantiate(_logItemPrefab.gameObject);
            pItem.transform.SetParent(contentNode);
            ///fix issue with ui scale if 0 in layout
            pItem.transform.localScale = Vector3.one;
            AppConnectionLogItem item = pItem.GetComponent<AppConnectionLogItem>();
            if (item != null)
            {
                item.SetData(msg.serverName, msg.ip, msg.loginTimestamp.ToString(), msg.loginDevice, msg.location, online, msg.passportName, msg.deviceModel, msg.logChannel);

                // Tapping the row opens infoDlg with that row's data through ShowInfo.
                item.onClick = ShowInfo;
                logPool.Add(item);
            }
        }
        catch (Exception e)
        {
            LogModule.LogDebug("AddLogItem Exception:{0}, StackTrace:{1}", e.ToString(), e.StackTrace);
        }
        



    }
    //添加分割线
    private void AddSpliter(string time)
    {
        ///get date for spliter
        DateTime dt = TimeStamp.StampToDateTime(time);
        // The day splitter gets the timestamp converted to a date and picks its label from it.
        if (_spliter == null)
        {
            _spliter = ResManager.LoadAsset<GameObject>("Prefab/GUI/AppMainScene/AppConnectionLog/SpliterText.prefab").GetComponent<AppConnectionLogSpliter>();
        }
        GameObject pItem = GameObject.Instantiate(_spliter.gameObject);
        pItem.transform.SetParent(contentNode);
        ///fix issue with ui scale if 0 in layout
        pItem.transform.localScale = Vector3.one;
        AppConnectionLogSpliter item = pItem.GetComponent<AppConnectionLogSpliter>();
        item.SetData(dt);
        spliterPool.Add(pItem);

    }

    /// <summary>
    /// Adds a splitter that shows only the year; it is tracked in spliterPool like the day
    /// splitters.
    /// </summary>
    private void AddYearSpliter(int value)
    {
        if (_spliter == null)
        {
            _spliter = ResManager.LoadAsset<GameObject>("Prefab/GUI/AppMainScene/AppConnectionLog/SpliterText.prefab").GetComponent<AppConnectionLogSpliter>();
        }
        GameObject pItem = GameObject.Instantiate(_spliter.gameObject);
        pItem.transform.SetParent(contentNode);
        ///fix issue with ui scale if 0 in layout
        pItem.transform.localScale = Vector3.one;
        AppConnectionLogSpliter item = pItem.GetComponent<AppConnectionLogSpliter>();
        item.SetYear(value);
        spliterPool.Add(pItem);
    }

    #region 事件
    /// <summary>
    /// fStartPos is the pointer Y at drag start; fDelta is how far the pointer has moved down since
    /// then, in screen units.
    /// </summary>
    float fDelta = 0;
    float fStartPos = 0;
    public void OnBeginDrag(PointerEventData eventData)
    {
        fStartPos = eventData.position.y;
        fDelta = 0;
        // Every drag starts in the pull state.
        Pull();
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (m_CurrOperPassportInfo == null)
            return;

        scrollRect.vertical = true;
        // Refresh fires only when the tip is at least 100 units tall and the list sits at its top;
        // otherwise the tip animates back closed. No new queries go out while the receiving flag
        // for the requested passport is still set.
        if (refreshTip.rect.height >= 100 && scrollRect.verticalNormalizedPosition >= 1)
        {
            if (!AppManager.Instance.loginRecordData.GetIsReceivingMessageByName(strRequestingPassportName))
            {
                pullrefreshText.text = ND.GET_STR(10060u);
                //发送请求最后的数据
                AppManager.Instance.loginRecordData.SetIsReceivingMessageByName(strRequestingPassportName, true);
                uint lastLogTime = AppManager.Instance.loginRecordData.GetLastLogTimeByPassportName(m_CurrOperPassportInfo.passportName, 0);
                MsgLoginRecord.SendQuery(m_CurrOperPassportInfo.passportName, RecordType.RECORD_FETCH_HISTORY, 0, lastLogTime);
                uint lastLogTimeTablet = AppManager.Instance.loginRecordData.GetLastLogTimeByPassportName(m_CurrOperPassportInfo.passportName, 1);
                MsgLoginRecord.SendQuery(m_CurrOperPassportInfo.passportName, RecordType.RECORD_FETCH_HISTORY, 1, lastLogTimeTablet);
            }
        }
        else
        {
            RefreshTipMoveback();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        fDelta = fStartPos - eventData.position.y;
        // Passing 180 units down while still moving down switches to the release prompt, and
        // moving back up below 180 restores the pull prompt. For a drag that started at Y 600 and
        // is now at 400, fDelta is 200, so a downward move shows release.
        if (fDelta >= 180 && eventData.delta.y < 0)
        {
            Release();
        }
        else if (fDelta < 180 && eventData.delta.y > 0)
        {
            Pull();
        }
        // The content's local Y goes negative when it is pulled past the top, and that overscroll
        // sets the tip height.
        var pos = scrollRect.content.localPosition.y;
        RefreshTipChangeHeight(pos);
    }

    private void Pull()
    {
        arrow.transform.localRotation = Quaternion.Euler(Vector3.zero);
        pullrefreshText.text = pull;
        lastdateText.text = lastUpdateTag + PlayerPreferenceData.ConnectionLogLastUpdateDate;
        isReleaseFlagShow = false;
    }

    /// <summary>
    /// Keeps Release from applying its rotation and text again on every drag frame; Pull clears it.
    /// </summary>
    private bool isReleaseFlagShow = false;
    private void Release()
    {
        if (!isReleaseFlagShow)
        {
            arrow.transform.localRotation = Quaternion.Euler(Vector3.forward * 180);
            pullrefreshText.text = release;
            lastdateText.text = lastUpdateTag + PlayerPreferenceData.ConnectionLogLastUpdateDate;
            isReleaseFlagShow = true;
        }
    }
    private void RefreshTipChangeHeight(float value)
    {
        // A positive Y means the content is scrolled down and gives no tip, so the height is
        // clamped at zero; a Y of -120 gives a 120 unit tip.
        if (value > 0)
        {
            value = 0;
        }
        refreshTip.sizeDelta = new Vector2(refreshTip.sizeDelta.x, -value);
    }

    private void RefreshTipMoveback()
    {
        // Tweens from the negated current height to 0 over 0.4 seconds and calls
        // RefreshTipChangeHeight at each step; a 120 unit tip starts the tween at -120 and ends
        // collapsed.
        iTween.ValueTo(this.gameObject, iTween.Hash("from", -refreshTip.sizeDelta.y, "to", 0, "time", 0.4f, "easetype", iTween.EaseType.easeOutSine, "onupdate", "RefreshTipChangeHeight"));
    }

    private void ShowInfo(AppConnectionLogItem item)
    {
        infoDlg.SetData(item);
        infoDlg.gameObject.SetActive(true);
    }

    private void ReflashPassportInfo()
    {
        // 如果有passport，缓存passport信息，否则提示用户绑定passport
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        // The current choice is kept if the manager still knows that name; otherwise the manager's
        // current passport is used, and failing that the one at index 0.
        if (Singleton<PassportInfoMgr>.Instance.GetBingPassportCount() >= 1)
        {
            if (m_CurrOperPassportInfo != null)
            {
                m_CurrOperPassportInfo = Singleton<PassportInfoMgr>.Instance.GetInfo(m_CurrOperPassportInfo.passportName);
            }
            if (m_CurrOperPassportInfo == null)
            {
                m_CurrOperPassportInfo = Singleton<PassportInfoMgr>.Instance.GetCurrPassport();
                if (m_CurrOperPassportInfo == null)
                {
                    m_CurrOperPassportInfo = Singleton<PassportInfoMgr>.Instance.GetInfo(0);
                }
            }
            if (m_CurrOperPassportInfo != null)
            {
                TempleChangeCurrPassportInner(m_CurrOperPassportInfo);
            }
        }
        else
        {
            // With no bound passport a message is shown, and confirming it leaves the dialog
            // through DoReturn.
            GuiCommonDlg.Instance.dlgOk.ShowMsg(10180u, DoReturn, "");
        }
    }

    /// <summary>
    /// 外部调用切换当前passport
    /// </summary>
    /// <param name="info"></param>
    public static void TempleChangeCurrPassport(CppMsgPassportInfo info)
    {
        // Looks up any instance in the scene; when none exists the switch is dropped.
        AppConnectionLogDlg dlg = GameObject.FindObjectOfType(typeof(AppConnectionLogDlg)) as AppConnectionLogDlg;
        if (dlg != null)
        {
            dlg.TempleChangeCurrPassportInner(info);
        }
    }

    /// <summary>
    /// 切换当前passport
    /// </summary>
    /// <param name="info"></param>
    private void TempleChangeCurrPassportInner(CppMsgPassportInfo info)
    {
        // The order matters: the header and list are updated and the list is closed, then the old
        // rows are removed before the new queries, whose replies rebuild the list through
        // LoginRecordReceived.
        m_CurrOperPassportInfo = info;
        guiCurrPassportInfo.SetCurrPassportInfo(m_CurrOperPassportInfo);
        guiPassportList.AddInfoToList(m_CurrOperPassportInfo.passportName);
        guiCurrPassportInfo.HidePassportList();
        ClearAll();
        RefreshAndQueryData();
    }

    private void DoReturn(GuiCommonDlg.EnumCommonDlgResult enumResult)
    {
        if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
        {
            BtnReturnClick();
        }
    }
    #endregion
}
