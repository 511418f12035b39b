/*
 * Shows a wait message that appears only after a short delay, times out, and can then show a
 * timeout message before hiding. ShowMsg resets all timers and hides the panel; Update measures
 * real elapsed time each frame, reveals the panel and flower after half a second, and when the
 * wait budget runs out disconnects the network, fires the callback and either switches to the
 * timeout text or closes. AdjustPanel sizes the panel around the text and makes room for the
 * flower when it is shown. Close hides everything and fires the callback only when asked.
 */
using UnityEngine;
using System;
using MyGUI.CommonDlg;
using UnityEngine.UI;

namespace MyGUI.CommonDlg
{
    // 等待界面
    public class GuiCommonDlg_Wait : MonoBehaviour
    {
        public float fVericalOffSet = 32f;
        public float fHorizontalOffSet = 60f;

        public Text txtMsg;
        public Transform dlgWait;         // 显示等待的界面
        public RectTransform rtfText;            // 文本包围盒
        public RectTransform rectPanel;         // 背景包围盒
        public RectTransform rectFlower;        // 小花包围盒

        /// <summary>
        /// Called with WaitTimeOut when the wait expires in Update, or from Close(true).
        /// </summary>
        GuiCommonDlg.CommonDlgCallBack m_DelCallBack;
        String m_StrMsgWhenTimeOut; // Timeout时的信息
        bool m_BIsShowingWaitMsg;
        /// <summary>
        /// Real-time stamp of the previous frame, not of the call: Update resets it each frame, so
        /// the difference is a per-frame delta.
        /// </summary>
        float m_FWaitBeginTime;
        float m_FWaitMsgRemindTime;

        bool m_BIsShowingTimeOutTip;
        float m_FTipMsgRemaindTime;

        /// <summary>
        /// While true the panel stays hidden, and m_FEscapeTime gathers elapsed real time until it
        /// reaches 0.5 s.
        /// </summary>
        bool m_BHideTemp;
        float m_FEscapeTime;

        public void ShowMsg(uint unStringIndex, uint unStringIndexWhenTimeOut = 0, 
            GuiCommonDlg.CommonDlgCallBack delWhenTimeOut = null,
            float fMaxWaitTime = 20f, float fShowTipTime = 1f)
        {
            string strMsg = Singleton<GameContents>.Instance.strDefConfig.GetStrById(unStringIndex);

            string strTimeOutMsg = "";
            // Id 0 means no timeout text; the empty string then makes Update close the dialog
            // instead of showing a tip.
            if (unStringIndexWhenTimeOut != 0)
                strTimeOutMsg = Singleton<GameContents>.Instance.strDefConfig.GetStrById(unStringIndexWhenTimeOut);

            ShowMsg(strMsg, strTimeOutMsg, delWhenTimeOut, fMaxWaitTime, fShowTipTime);
        }

        public void ShowMsg(string strMsg, string strMsgWhenTimeOut = "", 
            GuiCommonDlg.CommonDlgCallBack delWhenTimeOut = null,
            float fMaxWaitTime = 20f, float fShowTipTime = 1f)
        {
            if (txtMsg != null)
            {
                this.gameObject.SetActive(true);
                m_DelCallBack = delWhenTimeOut;
                this.txtMsg.text = strMsg;

                m_StrMsgWhenTimeOut = strMsgWhenTimeOut;
                m_BIsShowingWaitMsg = true;
                // Real time is used so the wait keeps counting even when Time.timeScale is 0.
                m_FWaitBeginTime = Time.realtimeSinceStartup;
                m_FWaitMsgRemindTime = fMaxWaitTime;

                m_BIsShowingTimeOutTip = false;
                m_FTipMsgRemaindTime = fShowTipTime;

                // Hiding the panel at first keeps short waits from flashing the dialog; Update
                // reveals it after 0.5 s.
                rectPanel.gameObject.SetActive(false);
                m_BHideTemp = true;
                m_FEscapeTime = 0f;
            }
        }

        public void Close(bool bCallDel = false)
        {
            this.gameObject.SetActive(false);

            m_BIsShowingWaitMsg = false;
            m_FWaitMsgRemindTime = 0f;
            m_BIsShowingTimeOutTip = false;
            m_FTipMsgRemaindTime = 0f;

            if (bCallDel && m_DelCallBack != null)
            {
                m_DelCallBack(GuiCommonDlg.EnumCommonDlgResult.WaitTimeOut);
            }
        }

        protected void Update()
        {
            if (m_BIsShowingWaitMsg)
            {
                float fElapsedTime = Time.realtimeSinceStartup - m_FWaitBeginTime;

                if (m_BHideTemp)
                {
                    m_FEscapeTime += fElapsedTime;
                    if (m_FEscapeTime >= 0.5f)
                    {
                        rectPanel.gameObject.SetActive(true);
                        rectFlower.gameObject.SetActive(true);
                        AdjustPanel();

                        m_BHideTemp = false;
                    }


                }

                m_FWaitBeginTime = Time.realtimeSinceStartup;
                m_FWaitMsgRemindTime -= fElapsedTime;
                if (m_FWaitMsgRemindTime
                    <= 0f)
                {
                    m_BIsShowingWaitMsg = false;

                    if (Singleton<AppManager>.Instance.appNetwork != null)
                    {
                        LogModule.LogDebug("Disconnect when timeout");
                        Singleton<AppManager>.Instance.appNetwork.DisconnectServer();
                    }

                    if (m_DelCallBack != null)
                    {
                        m_DelCallBack(GuiCommonDlg.EnumCommonDlgResult.WaitTimeOut);
                    }

                    // With a timeout text the dialog stays open as a tip without the flower, and
                    // m_BIsShowingTimeOutTip hands later frames to the else branch.
                    if (m_StrMsgWhenTimeOut != "")
                    {
                        m_BIsShowingTimeOutTip = true;
                        rectFlower.gameObject.SetActive(false);
                        txtMsg.text = m_StrMsgWhenTimeOut;
                        AdjustPanel();
                    }
                    else
                        Close();
                }
            }
            else if (m_BIsShowingTimeOutTip)
            {
                // 计时
                float fElapsedTime = Time.realtimeSinceStartup - m_FWaitBeginTime;
                m_FWaitBeginTime = Time.realtimeSinceStartup;
                m_FTipMsgRemaindTime -= fElapsedTime;
                if (m_FTipMsgRemaindTime <= 0f)
                {
                    // Close is called without bCallDel, so the callback, already fired at timeout,
                    // is not fired twice.
                    Close();
                }
            }
        }

        private void AdjustPanel()
        {
            if (rectPanel != null && txtMsg != null && rtfText != null)
            {
                float fWidth = txtMsg.preferredWidth;
                if (fWidth > rtfText.sizeDelta.x)
                    fWidth = rtfText.sizeDelta.x;

                rtfText.sizeDelta = new Vector2(rtfText.sizeDelta.x, txtMsg.preferredHeight);
                float fHeight = txtMsg.preferredHeight + fVericalOffSet * 2f;
                if (rectFlower.gameObject.activeInHierarchy)
                {
                    fHeight += rectFlower.sizeDelta.y;
                }
                // Example: preferred width 300, height 40, flower 50 tall and shown gives a panel
                // of 300 + 120 = 420 by 40 + 64 + 50 = 154, and the text moves down 25 to sit
                // below the flower.
                rectPanel.sizeDelta = new Vector2(fWidth + fHorizontalOffSet * 2f, fHeight);

                if (rectFlower.gameObject.activeInHierarchy)
                {
                    rtfText.anchoredPosition = new Vector2(rtfText.anchoredPosition.x, -rectFlower.sizeDelta.y / 2);
                }
                else
                {
                    rtfText.anchoredPosition = new Vector2(rtfText.anchoredPosition.x, 0);
                }
            }
        }

    }
}
