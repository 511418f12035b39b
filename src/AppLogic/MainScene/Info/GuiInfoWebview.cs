/*
 * Wraps one UniWebView component for a single tab. The component is created on the first LoadUrl,
 * using the insets set beforehand, and is reused after that. The wrapper tracks whether a URL was
 * ever loaded and which passport its cookies belong to, for GuiInfoDlg's load-or-reload and
 * re-login decisions. A fake progress bar starts on each LoadUrl and finishes on load complete,
 * success or not. On Android the back key walks page history and, with no history left, quits on a
 * second press within m_FQuitDeltaTime seconds.
 */
using System;
using UnityEngine;
using MyGUI.GUICtrl;

namespace AppLogic.MainScene.Info
{
    class GuiInfoWebview : MonoBehaviour
    {
        public CtrlFakeProgress fakeProgress;

        public Transform tfUrlUnvalid;

        // 记录当前webview上次加载后在处理的通行证
        private string m_StrCurrOperPassport = null;

        public string CurrOperPassport
        {
            get { return m_StrCurrOperPassport; }
            set { m_StrCurrOperPassport = value; }
        }

        /// <summary>
        /// Set by the first LoadUrl and never cleared here, so later visits reload or reuse the
        /// page instead of loading the URL again.
        /// </summary>
        private bool m_bHadLoadUrl = false;

        public bool HadLoadUrl
        {
            get { return m_bHadLoadUrl; }
        }

        // webview区域信息
        private int m_NTop;
        private int m_NLeft;
        private int m_NBottom;
        private int m_NRight;

        // 当前页面使用的webview
        private UniWebView m_WebView = null;

        // 管理退出的一些信息
        private float m_FLastReturnClickTime = 0;

        /// <summary>
        /// Seconds allowed between two back presses for the second one to quit the app.
        /// </summary>
        private float m_FQuitDeltaTime = 2;

        private void Awake()
        {
            if (fakeProgress != null)
            {
                fakeProgress.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Only stores the values; they affect a UniWebView created later and the orientation
        /// callback, not one that already exists.
        /// </summary>
        public void SetInset(int nTop,int nLeft, int nBottom, int nRight)
        {
            m_NTop = nTop;
            m_NLeft = nLeft;
            m_NBottom = nBottom;
            m_NRight = nRight;
        }

        /// <summary>
        /// Before the first LoadUrl there is no UniWebView, so only the invalid-URL marker is
        /// hidden.
        /// </summary>
        public void Show()
        {
            if (m_WebView != null)
            {
                m_WebView.Show();
            }

            if (tfUrlUnvalid != null)
            {
                tfUrlUnvalid.gameObject.SetActive(false);
            }
        }

        public void Hide()
        {
            if (m_WebView != null)
            {
                m_WebView.Hide();
            }
        }

        public void LoadUrl(string strUrl)
        {
            if (m_WebView == null)
            {
                m_WebView = CreateWebView();
            }

            m_WebView.url = strUrl;
            // Load is needed because loadOnStart is turned off in CreateWebView.
            m_WebView.Load();

            if (fakeProgress != null)
            {
                fakeProgress.BeginPg();
            }

            m_bHadLoadUrl = true;
        }

        public void Reload()
        {
            if (m_WebView != null)
            {
                m_WebView.Reload();
            }
        }

        public bool CanGoBack()
        {
            return m_WebView != null ? m_WebView.CanGoBack() : false;
        }

        public bool CanGoForward()
        {
            return m_WebView != null ? m_WebView.CanGoForward() : false;
        }

        public void GoBack()
        {
            if (m_WebView != null && m_WebView.CanGoBack())
            {
                m_WebView.GoBack();
            }
        }

        public void GoForward()
        {
            if (m_WebView != null && m_WebView.CanGoForward())
            {
                m_WebView.GoForward();
            }
        }

        // 创建webview
        private UniWebView CreateWebView()
        {
            try
            {
                // Any exception while adding or setting up the component is logged, and null is
                // returned.
                UniWebView webview = gameObject.AddComponent<UniWebView>();

                webview.loadOnStart = false;
                webview.OnReceivedMessage = OnReceivedMessage;
                webview.OnLoadComplete = OnLoadComplete;
                webview.OnWebViewShouldClose = OnWebViewShouldClose;
                webview.OnEvalJavaScriptFinished = OnEvalJavaScriptFinished;
                webview.OnReceivedKeyCode = ReceivedKeyCode;
                webview.InsetsForScreenOreitation = InsetsForScreenOreitation;
                webview.insets = new UniWebViewEdgeInsets(m_NTop, m_NLeft, m_NBottom, m_NRight);

                // 是否添加spinner动画效果，这个可能会导致自动播放视频功能失效 
                webview.SetShowSpinnerWhenLoading(false);

                return webview;
            }
            catch (Exception ex)
            {
                LogModule.Error("Create Web Exception:{0} stack:{1}", ex.Message, ex.StackTrace);
            }

            return null;
        }

        private void ReceivedKeyCode(UniWebView webView, int keyCode)
        {
            LogModule.LogDebug("KeyCode:{0} click", keyCode);
            // Example: with no history, a back press at 10 s records the time and shows a toast; a
            // press at 11.5 s quits because 1.5 < 2; a press at 13 s would only record the time
            // again.
            if (webView == m_WebView && keyCode == AndroidKeyCode.KEYCODE_BACK)
            {
                if (m_WebView.CanGoBack())
                {
                    LogModule.LogDebug("Do Go Back");

                    m_WebView.GoBack();
                }
                else
                {
                    LogModule.LogDebug("Do Quit App");

                    // 退出游戏
                    if (Time.time - m_FLastReturnClickTime < m_FQuitDeltaTime)
                    {
                        Application.Quit();
                    }
                    else
                    {
                        m_FLastReturnClickTime = Time.time;

                        PlatFormFunc.ShowToast(ND.GET_STR(20027), 1);
                    }
                }
            }

            return;
        }

        // 当加载完成后，停止进度条显示，刷新进度条的状态
        void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
        {
            if (fakeProgress != null)
            {
                fakeProgress.FinishPg();
            }

            // A failed load is only logged; the progress bar was already finished above.
            if (!success)
            {
                LogModule.Warn("Something wrong in webview loading: " + errorMessage);
                return;
            }
        }

        //接受H5发送的消息
        void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
        {
        }

        // Evaluating JavaScript
        void OnEvalJavaScriptFinished(UniWebView webView, string result)
        {

        }

        // You have to manual close the WebView on some Platform. (Android etc)
        bool OnWebViewShouldClose(UniWebView webView)
        {
            // Lets only this wrapper's own view be closed.
            if (webView == m_WebView)
            {
                return true;
            }

            return false;
        }

        // insets in Android
        UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
        {
            // Returns the same stored insets for every orientation.
            return new UniWebViewEdgeInsets(m_NTop, m_NLeft, m_NBottom, m_NRight);
        }

        /// <summary>
        /// Does nothing before the UniWebView exists, so a page must have been loaded first.
        /// </summary>
        public void SetCookie(string strUrl, string strKey, string strValue)
        {
            if (m_WebView != null)
            {
                m_WebView.SetCookie(strUrl, strKey, strValue);
            }
        }

        public void CleanAllCookie()
        {
            if (m_WebView != null)
            {
                m_WebView.CleanCookie(null);
            }

            // The passport is forgotten even when no UniWebView exists yet, so the next
            // DoAutoLogin treats the view as unused.
            CurrOperPassport = null;
        }
    }
}
