/*
 * Shows a blocking wait message and tracks its timeout in real time. ShowMsg resets state and
 * keeps the panel hidden for the first half second, so short waits show nothing. Update then
 * reveals the panel with its spinner and counts the wait down. On timeout it calls the callback
 * with WaitTimeOut and then either shows a timeout text for a further tip duration or closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MyGUI.CommonDlg;

namespace MyGUI.GUICtrl
{
    public class CtrlWaitLock : MonoBehaviour
    {
        public Text txtMsg;
        public Transform dlgWait;
        public RectTransform rtfText;
        public float fVericalOffSet = 32;
        public float fHorizontalOffSet = 60;
        public RectTransform rectPanel;
        public RectTransform rectFlower;

        /// <summary>
        /// Holds the callback from the last ShowMsg; it is invoked on timeout and by Close(true).
        /// </summary>
        private GuiCommonDlg.CommonDlgCallBack m_DelCallBack;

        private string m_StrMsgWhenTimeOut;
        private bool m_BIsShowingWaitMsg;
        private float m_FWaitBeginTime;
        private float m_FWaitMsgRemindTime;

        private bool m_BIsShowingTimeOutTip;
        private float m_FTipMsgRemaindTime;

        private bool m_BHideTemp;
        private float m_FEscapeTime;

        /// <summary>
        /// Holds the text width as first measured; zero means it has not been recorded yet.
        /// </summary>
        private float m_FTxtInitWidth;

        /// <summary>
        /// 显示等待消息
        /// </summary>
        /// <param name="unStringIndex">等待还未超时的消息id</param>
        /// <param name="delWhenTimeOut">超时回调</param>
        public void ShowMsg(uint unStringIndex, uint unStringIndexWhenTimeOut = 0, GuiCommonDlg.CommonDlgCallBack delWhenTimeOut = null,
            float fMaxWaitTime = 20f,float fShowTipTime = 1f)
        {
            //根据strId拿取消息文本Id
            var strMsg = GameContents.Instance.strDefConfig.GetStrById(unStringIndex);
            // String id 0 means there is no timeout text, so the control closes right after the
            // callback.
            string strMsgWhenTimeOut = string.Empty;
            if (unStringIndexWhenTimeOut != 0)
            {
                strMsgWhenTimeOut = GameContents.Instance.strDefConfig.GetStrById(unStringIndexWhenTimeOut);
            }
            ShowMsg(strMsg, strMsgWhenTimeOut, delWhenTimeOut, fMaxWaitTime,fShowTipTime);
        }

        public void ShowMsg(string strMsg, string strMsgWhenTimeOut = "", GuiCommonDlg.CommonDlgCallBack delWhenTimeOut = null,
            float fMaxWaitTime = 20f,float fShowTipTime = 1f)
        {
            // Without a text component, the call does nothing and the control stays as it was.
            if (txtMsg != null)
            {
                gameObject.SetActive(true);

                m_DelCallBack = delWhenTimeOut;

                txtMsg.text = strMsg;
                m_StrMsgWhenTimeOut = strMsgWhenTimeOut;
                m_BIsShowingWaitMsg = true;
                m_FWaitBeginTime = Time.realtimeSinceStartup;
                m_FWaitMsgRemindTime = fMaxWaitTime;

                m_BIsShowingTimeOutTip = false;
                m_FTipMsgRemaindTime = fShowTipTime;


                // Stays hidden until Update has counted 0.5 seconds.
                rectPanel.gameObject.SetActive(false);
                m_BHideTemp = true;
                m_FEscapeTime = 0f;
            }
        }

        public void Close(bool bCallDel = false)
        {
            gameObject.SetActive(false);

            m_BIsShowingWaitMsg = false;
            m_FWaitMsgRemindTime = 0;

            m_BIsShowingTimeOutTip = false;
            m_FTipMsgRemaindTime = 0;

            // The callback fires only when asked for; a plain Close is silent.
            if (bCallDel && m_DelCallBack != null)
            {
                m_DelCallBack(GuiCommonDlg.EnumCommonDlgResult.WaitTimeOut);
            }
        }

        protected void Update()
        {
            if (m_BIsShowingWaitMsg)
            {
                // m_FWaitBeginTime is reset every frame, so this is the real time since the
                // previous frame, not since the start.
                var fElapsedTime = Time.realtimeSinceStartup - m_FWaitBeginTime;
                if (m_BHideTemp)
                {
                    // Example: with frames 0.2 seconds apart, the panel appears on the third
                    // Update, when the total reaches 0.6.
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
                // The callback runs before any timeout text appears, and the control stays open
                // only when such text exists.
                if (m_FWaitMsgRemindTime <= 0)
                {
                    m_BIsShowingWaitMsg = false;
                    if (m_DelCallBack != null)
                    {
                        m_DelCallBack(GuiCommonDlg.EnumCommonDlgResult.WaitTimeOut);
                    }

                    //显示超时提醒
                    if (m_StrMsgWhenTimeOut != string.Empty)
                    {
						m_BIsShowingTimeOutTip = true;
						// Hiding the spinner before AdjustPanel lets the text take over its width.
						rectFlower.gameObject.SetActive(false);
						txtMsg.text = m_StrMsgWhenTimeOut;
						AdjustPanel();
                        // The wait state is already off, so the tip branch below counts down from
                        // the next frame.
                        return;
                    }
                    Close();
                }
            }
            else if (m_BIsShowingTimeOutTip)
            {
                // Uses the same per-frame real-time step as the wait branch, now spent on the tip
                // duration.
                var fElapsedTime = Time.realtimeSinceStartup - m_FWaitBeginTime;
                m_FWaitBeginTime = Time.realtimeSinceStartup;
                m_FTipMsgRemaindTime -= fElapsedTime;
                if (m_FTipMsgRemaindTime <= 0)
                {
                    Close();
                }
            }
        }

        private void AdjustPanel()
        {
            if (rectPanel != null && txtMsg != null && rtfText != null && rectFlower != null)
            {
                if (Math.Abs(m_FTxtInitWidth) < 0.00001f)
                { m_FTxtInitWidth = rtfText.sizeDelta.x; }

                float fTextWidth = m_FTxtInitWidth;
                // When the spinner is hidden, its width is added to the text so the message fills
                // the space it used.
                if (!rectFlower.gameObject.activeInHierarchy)
                { fTextWidth += rectFlower.sizeDelta.x; }

                rtfText.sizeDelta = new Vector2(fTextWidth, txtMsg.preferredHeight);
                // Example: a preferred text height of 40 and an offset of 32 give a panel height
                // of 104.
                rectPanel.sizeDelta = new Vector2(rectPanel.sizeDelta.x, rtfText.sizeDelta.y + fVericalOffSet * 2);
            }
        }
    }
}
