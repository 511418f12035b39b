/*
 * Runs an info screen with four tabs. Three are web tabs, each backed by its own GuiInfoWebview
 * chosen by enum value; the Xs tab swaps in a novel panel that is built on first use. A tab click
 * stores the tab in m_EnumCurrentShowType and restyles the labels. It then either shows the page
 * directly (Gw) or goes through DoAutoLogin (Lt, Hd), which may clear cookies, force a reload and
 * send a token query; the reply comes back through RecvQueryAuthTokenMsg to the handler kept in
 * m_DelHandleToken. Each frame OnUpdate sets the back button and hides the current webview while a
 * common dialog or the novel panel is up, showing it again afterwards. Passport refreshes reset
 * webviews whose passport is gone or disabled and replay the current tab.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using MyGUI.GUICtrl;
using CppMsg;
using NetMsg;
using MyGUI.CommonDlg;
using AppLogic.Novel;
using AppLogic.MainScene.Common;
using AppLogic.MainScene.Passport;


namespace AppLogic.MainScene.Info
{
    class GuiInfoDlg : GUIBaseWindow
    {
        /// <summary>
        /// The numeric values matter: a value minus one is the index into webviews and into
        /// txtBtnTxts, so Gw uses slot 0 and Xs slot 3; None (0) stands for no tab chosen yet.
        /// </summary>
        private enum EnumCurrentShowType
        {
            None = 0, // 无
            Gw = 1, // 官网
            Lt = 2, // 论坛
            Hd = 3, // 活动
            Xs = 4, // 小说
        }

        public RectTransform rtfWebViewUnder;

        public Transform tfUrlUnvalid;

        public Image[] imgLines;

        public Text[] txtBtnTxts;

        /// <summary>
        /// Ordered by EnumCurrentShowType value minus one; GetWebView relies on this order.
        /// </summary>
        public GuiInfoWebview[] webviews;

        public Button btnPre;

        public Button btnNext;

        public CtrlFakeProgress fakeProgress;

        private GuiMainBottomPanel m_GuiMainBottomPanel = null;

        /// <summary>
        /// Its anchors, read once in Awake, give the top and bottom insets applied to every
        /// webview.
        /// </summary>
        public RectTransform rtfWebviewRect;

        /// <summary>
        /// Label font size for the selected tab; normalFontSize is used for all the others.
        /// </summary>
        public int clickFontSize = 36;

        public int normalFontSize = 32;

        public Color colorBtnClick;

        public Color colorBtnNormal;

        public GameObject panelNode;

        private GameObject novelPanelPrefab;

        private GUINovelPanel instancedGuiNovelPanel;

        /// <summary>
        /// Insets in webview points rather than pixels, computed in Awake and handed to each
        /// webview through SetInset.
        /// </summary>
        private int m_NWebViewTop;

        private int m_NWebViewBottom;

        /// <summary>
        /// Survives Leave, so Init can reopen the tab that was showing last.
        /// </summary>
        private EnumCurrentShowType m_EnumCurrentShowType = EnumCurrentShowType.None;

        /// <summary>
        /// Receives the reply to the current token query; it is cleared when the tab changes or the
        /// screen is left, so a late reply then does nothing.
        /// </summary>
        private DelHandleToken m_DelHandleToken = null;

        // 当前显示的webview
        private GuiInfoWebview m_CurrWebview = null;

        // 当前webview是否处于显示状态
        private bool m_BWebViewIsShow = false;

        // 访问密码覆写板
        private GuiPassportLoginDlg m_PassportLoginDlg = null;

        /// <summary>
        /// Creates the login dialog under this window on first access; Init touches it, so the
        /// dialog exists from the first Init onward.
        /// </summary>
        public GuiPassportLoginDlg PassportLoginDlg
        {
            get
            {
                if (m_PassportLoginDlg == null)
                {
                    m_PassportLoginDlg = GuiPassportLoginDlg.AddDlg(transform);
                }

                return m_PassportLoginDlg;
            }
        }

        const string strPassportKey = "passport";

        const string strTelephoneKey = "tele";

        /// <summary>
        /// A null token and passport together signal that the query failed or was cancelled.
        /// </summary>
        private delegate void DelHandleToken(string strToken, string strPassport);

        public void Awake()
        {
            // 监听通行证信息改变消息
            MessageHelper.AddListener(MessageName.PassportInfoHadReflash, ReflashPassportInfo);

            // 设置下一页按钮状态
            if (btnNext != null)
            {
                btnNext.gameObject.SetActive(false);
            }

            // 添加底部
            RectTransform rtfParent = gameObject.GetComponent<RectTransform>();
            // The m_GuiMainBottomPanel check keeps a second bottom bar from being added if Awake
            // runs again on the same object.
            if (rtfParent != null && m_GuiMainBottomPanel == null)
            {
                m_GuiMainBottomPanel = GuiMainBottomPanel.AddBottom(rtfParent);

                if (m_GuiMainBottomPanel != null)
                {
                    m_GuiMainBottomPanel.SelectButton(GuiMainBottomPanel.EnumButtomType.Info);
                }
            }

            // 针对andriod平台，网页全屏状态下不能覆盖下框的点击显示 所以要缩进高度，目前5:3,屏幕宽度为参照
            if (rtfWebviewRect != null)
            {
                // Example: Screen.height 1920, anchorMax.y 0.9, PixelToPointScale 1 gives a top
                // inset of 192; anchorMin.y 0.1 gives a bottom inset of 192. Insets must be set
                // before a webview creates its UniWebView, because creation copies them.
                m_NWebViewTop = (int)((Screen.height * (1 - rtfWebviewRect.anchorMax.y)) / UniWebViewHelper.PixelToPointScale);
                m_NWebViewBottom = (int)((Screen.height * rtfWebviewRect.anchorMin.y) / UniWebViewHelper.PixelToPointScale);
                if (webviews != null)
                {
                    for (int i = 0; i < webviews.Length; ++i)
                    {
                        if (webviews[i] != null)
                        {
                            webviews[i].SetInset(m_NWebViewTop, 0, m_NWebViewBottom, 0);
                        }
                    }
                }
            }
        }

        void OnDestroy()
        {
            MessageHelper.RemoveListener(MessageName.PassportInfoHadReflash, ReflashPassportInfo);
        }

        public void ReflashPassportInfo()
        {
            if (webviews != null)
            {
                for (int i = 0; i < webviews.Length; ++i )
                {
                    // Only webviews that recorded a passport are checked; cleaning one nulls its
                    // CurrOperPassport, so it is skipped on later refreshes until a new token is
                    // stored.
                    if (webviews[i] != null && !string.IsNullOrEmpty(webviews[i].CurrOperPassport))
                    {
                        CppMsgPassportInfo info = Singleton<PassportInfoMgr>.Instance.GetInfo(webviews[i].CurrOperPassport);

                        // 如果当前访问过的通行证不存在或者不正常 那么重新刷新这个网页的内容
                        if (info == null)
                        {
                            webviews[i].CleanAllCookie();
                            webviews[i].Reload();
                        }
                        else if (info.state != CppMsgPassportInfo.PassportState.PassportState_Enable)
                        {
                            webviews[i].CleanAllCookie();
                            webviews[i].Reload();
                        }
                    }
                }
            }

            // 如果当前页面没有激活，那么不管
            if (!gameObject.activeInHierarchy) return;

            // 刷新当前的网页内容
            switch (m_EnumCurrentShowType)
            {
                // Xs is not replayed because the novel panel does not depend on the passport.
                case EnumCurrentShowType.None:
                    break;
                case EnumCurrentShowType.Lt:
                    BtnLtClick();

                    break;
                case EnumCurrentShowType.Hd:
                    BtnHdClick();

                    break;
                case EnumCurrentShowType.Gw:
                    BtnGwClick();
                    break;
                default:
                    break;
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // The back button follows the current page's history; it is never offered on the novel
            // tab or when no webview has been shown.
            if (m_EnumCurrentShowType == EnumCurrentShowType.Xs)
            {
                if (btnPre != null)
                {
                    btnPre.gameObject.SetActive(false);
                }
            }
            else
            {
                if (m_CurrWebview != null)
                {
                    if (btnPre != null)
                    {
                        btnPre.gameObject.SetActive(m_CurrWebview.CanGoBack());
                    }
                }
                else
                {
                    if (btnPre != null)
                    {
                        btnPre.gameObject.SetActive(false);
                    }
                }
            }
          
            // 判断消息框是否弹出
            bool bDlgShow = false;
            {
                // A webview is drawn above the Unity UI, so it is hidden whenever a dialog must
                // stay visible and clickable.
                GUIBaseWindow currentCommonDlg = AppMainScene.GetAppCommonDlg(AppMainScene.CurrShowDlgAppCommon);
                if (currentCommonDlg != null && currentCommonDlg.gameObject.activeInHierarchy)
                {
                    bDlgShow = true;
                }
            }

            // 是否 网络不通
            bool bNoNetwork = (GuiCommonDlg.Instance.dlgOk != null && GuiCommonDlg.Instance.dlgOk.gameObject.activeInHierarchy)
                || (GuiCommonDlg.Instance.dlgOkCancel != null && GuiCommonDlg.Instance.dlgOkCancel.gameObject.activeInHierarchy)
                || (GuiCommonDlg.Instance.dlgWait != null && GuiCommonDlg.Instance.dlgWait.gameObject.activeInHierarchy)
                || (GuiCommonDlg.Instance.dlgIntegral != null && GuiCommonDlg.Instance.dlgIntegral.gameObject.activeInHierarchy)
                || (GuiCommonDlg.Instance.dlgInputOkCancel != null && GuiCommonDlg.Instance.dlgInputOkCancel.gameObject.activeInHierarchy);

            // 是否是小说相关页面
            bool bIsNovel = m_EnumCurrentShowType == EnumCurrentShowType.Xs;

            // 如果消息弹出 再隐藏webview
            if (bDlgShow || bNoNetwork || bIsNovel)
            {
                // m_BWebViewIsShow lets Show and Hide run only on a change instead of every frame.
                if (m_BWebViewIsShow)
                {
                    if (m_CurrWebview != null)
                    {
                        m_CurrWebview.Hide();
                    }

                    m_BWebViewIsShow = false;
                }
            }
            else
            {
                if (!m_BWebViewIsShow)
                {
                    if (m_CurrWebview != null)
                    {
                        m_CurrWebview.Show();
                    }

                    m_BWebViewIsShow = true;
                }
            }
        }

        public override void Init(CppMsgStrInfo initInfo, bool bIsReturn)
        {
            // Closes a login dialog left open from an earlier visit before the tab is restored.
            PassportLoginDlg.Close();

            // 恢复上次点击的按钮
            switch (m_EnumCurrentShowType)
            {
                case EnumCurrentShowType.Lt:
                    {
                        BtnLtClick();
                    }
                    break;
                case EnumCurrentShowType.Hd:
                    {
                        BtnHdClick();
                    }
                    break;
                case EnumCurrentShowType.Xs:
                    {
                        BtnXsClick();
                    }
                    break;
                case EnumCurrentShowType.Gw:
                // On the first Init the type is still None, so the screen opens on Gw.
                default:
                    {
                        BtnGwClick();
                    }
                    break;
            }
        }

        public override void Leave()
        {
            // Dropping the handler stops a token reply that arrives after leaving from reloading
            // or setting cookies.
            HideWebView();
            m_DelHandleToken = null;
        }

        private void HideWebView()
        {
            if (m_CurrWebview != null)
            {
                m_CurrWebview.Hide();
            }

            m_BWebViewIsShow = false;
        }

        /// <summary>
        /// Shows the webview for a tab. The previous webview is hidden first so two pages never
        /// overlap. The first visit loads the configured URL; later visits keep the loaded page
        /// unless bNeedReload asks for a reload. If the tab has no webview, the method returns with
        /// the flag false, leaving the old m_CurrWebview in place.
        /// </summary>
        private void ShowWebVeiw(EnumCurrentShowType showType, bool bNeedReload = false)
        {
            if (m_CurrWebview != null)
            {
                m_CurrWebview.Hide();
            }

            m_BWebViewIsShow = false;

            GuiInfoWebview showWebview = GetWebView(showType);
            if (showWebview == null)
            {
                return;
            }

            m_CurrWebview = showWebview;
            if (!m_CurrWebview.HadLoadUrl)
            {
                m_CurrWebview.LoadUrl(GetUrl(showType));
            }
            else
            {
                if (bNeedReload)
                {
                    m_CurrWebview.Reload();
                }
            }

            m_CurrWebview.Show();

            m_BWebViewIsShow = true;
        }

        /// <summary>
        /// Gw and any other value use URL_MYGW; only Lt and Hd switch to their _Debug config keys
        /// when IsDebug is set.
        /// </summary>
        private string GetUrl(EnumCurrentShowType showType)
        {
            switch (showType)
            {
                case EnumCurrentShowType.Gw:
                    {
                        return Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_MYGW");
                    }
                case EnumCurrentShowType.Lt:
                    {
                        if (Singleton<AppManager>.Instance.IsDebug)
                        {
                            return Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_MYLT_Debug");
                        }
                        else
                        {
                            return Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_MYLT");
                        }
                    }
                case EnumCurrentShowType.Hd:
                    {
                        if (Singleton<AppManager>.Instance.IsDebug)
                        {
                            return Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_HD_Debug");
                        }
                        else
                        {
                            return Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_HD");
                        }
                    }
                default:
                    {
                        return Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_MYGW");
                    }
            }
        }
    
        private GuiInfoWebview GetWebView(EnumCurrentShowType showType)
        {
            // Returns null when the array is shorter than the enum value; for example, with Length
            // 2, Hd (3) gets null while Lt (2) gets webviews[1].
            if (webviews == null || webviews.Length < (int)showType)
            {
                return null;
            }

            return webviews[(int)showType - 1];
        }

        #region 共享功能接口
        public void BtnGwClick()
        {
            HideNovelPanel();

            // SetShowType clears m_DelHandleToken, so it has to run before DoAutoLogin stores the
            // new handler.
            SetShowType(EnumCurrentShowType.Gw);

            ShowWebVeiw(EnumCurrentShowType.Gw, false);
        }

        public void BtnLtClick()
        {
            HideNovelPanel();

            SetShowType(EnumCurrentShowType.Lt);

            DoAutoLogin(EnumCurrentShowType.Lt, LtTokenHandler);
        }

        public void BtnHdClick()
        {
            HideNovelPanel();

            SetShowType(EnumCurrentShowType.Hd);

            DoAutoLogin(EnumCurrentShowType.Hd, HdTokenHandler);
        }

        // 登陆需要自动登陆的几个页面 论坛 新假的网页版本，活动
        private void DoAutoLogin(EnumCurrentShowType webType, DelHandleToken delHandler)
        {
            // Handles the web tabs that need a login. The webview's CurrOperPassport is compared
            // with the current passport. If the passport is enabled but the names differ, cookies
            // are cleared, the page is force-reloaded and a token query is sent. If it is enabled
            // and the same, the page is only shown. If there is no enabled passport, cookies are
            // always cleared and the page is reloaded only when it had been used by a passport.
            GuiInfoWebview webviewDoAutoLogin = GetWebView(webType);
            if (webviewDoAutoLogin == null)
            {
                return;
            }

            CppMsgPassportInfo passportNow = Singleton<PassportInfoMgr>.Instance.GetCurrPassport();
            if (passportNow != null && passportNow.state == CppMsgPassportInfo.PassportState.PassportState_Enable)
            {
                // 当前为正常通行证

                // 防止不同通行证的cookie冲突 并且第一次不需要login 切换账号必须重新登陆
                if (webviewDoAutoLogin.CurrOperPassport != Singleton<PassportInfoMgr>.Instance.GetCurrPassportName())
                {
                    // 两个通行证，清除cookie
                    webviewDoAutoLogin.CleanAllCookie();

                    // 刷新页面 强制刷新
                    ShowWebVeiw(webType, true);

                    // 尝试获取当前通行证的登陆token
                    MsgAutoLoginUrlHandler.SendQueryAuthTokenMsg(Singleton<PassportInfoMgr>.Instance.GetCurrPassportName());

                    // 监听返回消息
                    m_DelHandleToken = delHandler;
                }
                else
                {
                    // 同一通行证，那么继续使用当前页面

                    // 但是切换过程中耗时较长，也需要隐藏当前webview，显示屏蔽界面
                    ShowWebVeiw(webType, false);
                }
            }
            else
            {
                // 当前不是正常通行证 应该退出当前账户到非账户信息 所以需要清除之前的账户信息 
                if (!string.IsNullOrEmpty(webviewDoAutoLogin.CurrOperPassport))
                {
                    webviewDoAutoLogin.CleanAllCookie();

                    ShowWebVeiw(webType, true);
                }
                else
                {
                    webviewDoAutoLogin.CleanAllCookie();

                    ShowWebVeiw(webType, false);
                }
            }
        }

        public void RecvQueryAuthTokenMsg(NetMsg.MsgQueryAuthTokenS2C msg)
        {
            // Handles the token reply. Ok hands the token to the waiting handler. The password
            // cases ask the user for a password. Every other code shows an error through ND.ShowOk
            // and signals failure with a null pair, which for Lt clears cookies and reloads.
            switch (msg.rtCode)
            {
                case NetMsg.MsgQueryAuthTokenS2C.ReturnCode.Ok:
                    {
                        if (m_DelHandleToken != null)
                        {
                            m_DelHandleToken(msg.token, msg.passport);
                        }

                        break;
                    }
                case NetMsg.MsgQueryAuthTokenS2C.ReturnCode.PasswordFree:
                case NetMsg.MsgQueryAuthTokenS2C.ReturnCode.PasswordFreezed:
                case NetMsg.MsgQueryAuthTokenS2C.ReturnCode.PasswordNotMatch:
                    {
                        if (Singleton<PassportInfoMgr>.Instance.GetCurrPassport() != null)
                        {
                            PassportLoginDlg.Show(Singleton<PassportInfoMgr>.Instance.GetCurrPassport(), PassportLoginCallback);

                            // 隐藏当前webview 防止两个页面重合
                            if (m_CurrWebview != null)
                            {
                                // This Hide leaves m_BWebViewIsShow unchanged, so OnUpdate does
                                // not show the page again until the flag is reset by a later hide.
                                m_CurrWebview.Hide();
                            }
                        }
                    }
                    break;
                case NetMsg.MsgQueryAuthTokenS2C.ReturnCode.AccountNotExist:
                case NetMsg.MsgQueryAuthTokenS2C.ReturnCode.InvalidPassport:
                default:
                    {
                        string strErrorDesc = MsgAutoLoginUrlHandler.TransQueryAuthTokenError(msg.rtCode);

                        ND.ShowOk(strErrorDesc);

                        if (m_DelHandleToken != null)
                        {
                            m_DelHandleToken(null, null);
                        }
                    }
                    break;
            }
        }

        private void PassportLoginCallback(GuiCommonDlg.EnumCommonDlgResult enumResult, string strToken)
        {
            if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
            {
                // 发送密码消息，服务器会刷新信息，向客户端推送刷新消息，以继续获取token
                MsgAutoLoginUrlHandler.SendSetTokenMsg(Singleton<PassportInfoMgr>.Instance.GetCurrPassportName(), strToken);

                if (m_DelHandleToken != null)
                {
                    m_DelHandleToken(strToken, Singleton<PassportInfoMgr>.Instance.GetCurrPassportName());
                }
            }
            else
            {
                if (m_DelHandleToken != null)
                {
                    m_DelHandleToken(null, null);
                }
            }
        }

        private void HdTokenHandler(string strToken, string strPassport)
        {

        }

        private void GwTokenHandler(string strToken, string strPassport)
        {

        }

        /// <summary>
        /// With a token, it stores a cookie on the Lt webview under the configured key and domain
        /// (the debug domain when IsDebug) and records the passport. Without one, it clears
        /// cookies. In both cases it ends with a forced reload so the page sees the new cookie
        /// state.
        /// </summary>
        private void LtTokenHandler(string strToken, string strPassport)
        {
            GuiInfoWebview webview = GetWebView(EnumCurrentShowType.Lt);
            if (webview == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(strToken))
            {
                // 设置Cookie
                string strTokenKey = Singleton<GameContents>.Instance.commonConfig.GetStrValue("URL_MYLT_TokenKey");
                if (Singleton<AppManager>.Instance.IsDebug)
                {
                    string strAuthKey = Singleton<GameContents>.Instance.commonConfig.GetStrValue("URL_MYLT_Domain_Debug");

                    SaveTokenCookie(strTokenKey, strToken, webview, strAuthKey, strPassport);
                }
                else
                {
                    string strAuthKey = Singleton<GameContents>.Instance.commonConfig.GetStrValue("URL_MYLT_Domain");

                    SaveTokenCookie(strTokenKey, strToken, webview, strAuthKey, strPassport);
                }
            }
            else
            {
                webview.CleanAllCookie();
            }

            // 刷新页面
            ShowWebVeiw(EnumCurrentShowType.Lt, true);
        }

        /// <summary>
        /// Recording the passport here is what lets DoAutoLogin skip a new query the next time the
        /// same passport opens the tab.
        /// </summary>
        private void SaveTokenCookie(string strTokenKey, string strToken, GuiInfoWebview webview, string strDomain, string strPassport)
        {
            webview.SetCookie(strDomain, strTokenKey, strToken);
            webview.CurrOperPassport = strPassport;
        }

        public void BtnXsClick()
        {
            // 隐藏webview
            HideWebView();

            // 隐藏进度条
            if (fakeProgress != null)
            {
                // Finishes the dialog's own progress bar so it does not keep running under the
                // novel panel.
                fakeProgress.FinishPg();
            }

            // 更改状态
            SetShowType(EnumCurrentShowType.Xs);

            // 显示小说界面
            ShowNovelPanel();
        }

        /// <summary>
        /// 刷新按钮的回调
        /// </summary>
        public void BtnFlash()
        {
            // 刷新页面
            if (m_CurrWebview != null)
            {
                // Does nothing before a tab has been shown, since m_CurrWebview is then null.
                m_CurrWebview.Reload();
            }
        }

        /// <summary>
        /// 后退按钮的回调
        /// </summary>
        public void BtnPreClick()
        {
            // GoBack itself checks CanGoBack, so a click while the page has no history does
            // nothing.
            if (m_CurrWebview != null)
            {
                m_CurrWebview.GoBack();
            }
        }

        /// <summary>
        /// 前进按钮的回调
        /// </summary>
        public void BtnNextClick()
        {
            if (m_CurrWebview != null)
            {
                m_CurrWebview.GoForward();
            }
        }
        #endregion

        private void ShowNovelPanel()
        {
            // Loads the prefab on first use and instantiates it under panelNode. Scale, position
            // and size are reset so the panel fills the rect set by its anchors. Later calls reuse
            // the same instance.
            if (instancedGuiNovelPanel == null)
            {
                if (novelPanelPrefab == null)
                    novelPanelPrefab = ResManager.LoadAsset<GameObject>("Prefab/GUI/Novel/NovelPanel.prefab");

                var go = GameObject.Instantiate(novelPanelPrefab);
                var rectTransform = go.GetComponent<RectTransform>();
                rectTransform.SetParent(panelNode.transform);
                rectTransform.localScale = Vector3.one;
                rectTransform.anchoredPosition = Vector2.zero;
                rectTransform.sizeDelta = Vector2.zero;
                go.SetActive(true);
                instancedGuiNovelPanel = go.GetComponent<GUINovelPanel>();
            }

            LogModule.LogDebug("Do ShowNovelPanel ");
            instancedGuiNovelPanel.gameObject.SetActive(true);
            // The parent node is activated too, since an active panel under an inactive parent
            // would stay invisible.
            instancedGuiNovelPanel.gameObject.transform.parent.gameObject.SetActive(true);
            // Runs on every show, not only on creation, so the panel is set up again each time the
            // tab is opened.
            instancedGuiNovelPanel.Initalize();
        }

        private void HideNovelPanel()
        {
            LogModule.LogDebug("HideNovelPanel ");
            // Safe before the panel exists; it only deactivates an instance that is currently
            // active.
            if (instancedGuiNovelPanel != null && instancedGuiNovelPanel.gameObject.activeSelf)
            {
                instancedGuiNovelPanel.gameObject.SetActive(false);
            }
        }

        private bool SetShowType(EnumCurrentShowType showType)
        {
            // Returns true only when the tab actually changes; choosing the same tab again still
            // clears the handler and restyles the labels.
            bool bChanged = (m_EnumCurrentShowType != showType);
            m_EnumCurrentShowType = showType;
            // A token reply still on its way was asked for the tab left: it is dropped.
            m_DelHandleToken = null;

            ShowBtnLine(showType);
            return bChanged;
        }

        // 隐藏按钮下划线，并刷新选中按钮的文字样式
        private void ShowBtnLine(EnumCurrentShowType showType)
        {
            // Every underline image is deactivated here; none is turned on for the selected tab.
            if (imgLines != null)
            {
                for (int i = 0; i < imgLines.Length; ++i)
                {
                    if (imgLines[i] != null)
                    {
                        imgLines[i].gameObject.SetActive(false);
                    }
                }
            }

            if (txtBtnTxts != null)
            {
                for (int i = 0; i < txtBtnTxts.Length; ++i)
                {
                    if (txtBtnTxts[i] != null)
                    {
                        // Example: for Lt (2), only txtBtnTxts[1] gets colorBtnClick and
                        // clickFontSize.
                        if ((int)showType == (i + 1))
                        {
                            txtBtnTxts[i].color = colorBtnClick;
                            txtBtnTxts[i].fontSize = clickFontSize;
                        }
                        else
                        {
                            txtBtnTxts[i].color = colorBtnNormal;
                            txtBtnTxts[i].fontSize = normalFontSize;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides the invalid-URL marker. It returns false and shows the no-network dialog only when
        /// the device reports no reachability at all.
        /// </summary>
        private bool CheckNetwork()
        {
            if (tfUrlUnvalid != null)
            {
                tfUrlUnvalid.gameObject.SetActive(false);
            }

            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                GuiCommonDlg.Instance.guiNotNetwork.Show();
                return false;
            }

            return true;
        }
    }
}
