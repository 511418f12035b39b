/*
 * Shows a countdown in a Text, formatting a string looked up by id with the remaining whole
 * seconds every frame. StartCountdown records the start in real time, so a paused time scale does
 * not stop the count. When the count reaches zero, StopCountdown puts the normal string back and
 * invokes the optional finish callback.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.GUICtrl
{
    public class CtrlShowCountDown : MonoBehaviour
    {
        public Text txtCtrl;
        private uint m_UformatStringIndex;
        private uint m_UnormalStringIndex;
        /// <summary>
        /// This is only a default, since StartCountdown overwrites it.
        /// </summary>
        private int m_NcountDownTime = 60;   //倒计时时间，秒

        //倒计时完成后的回调
        public delegate void DelCountDownFinish();
        private DelCountDownFinish m_DelCountDownFinish;

        private bool m_BIsCountdowning;
        public bool IsCountdowning
        {
            get
            {
                return m_BIsCountdowning;
            }
        }
        private float m_FBeginTime;    //倒计时开始时间


        private int m_NLeaveTime;

        public void StartCountdown(uint uformatStringIndex, uint uNormalStringIndex, int nCountDownTime, DelCountDownFinish del = null)
        {
            m_UformatStringIndex = uformatStringIndex;
            m_UnormalStringIndex = uNormalStringIndex;
            m_NcountDownTime = nCountDownTime;
            m_DelCountDownFinish = del;

            m_NLeaveTime = m_NcountDownTime;
            // The format string looked up by id receives the remaining seconds as its first
            // argument.
            txtCtrl.text = string.Format(GameContents.Instance.strDefConfig.GetStrById(m_UformatStringIndex), m_NLeaveTime);

            m_BIsCountdowning = true;

            m_FBeginTime = Time.realtimeSinceStartup;
        }

        public void StopCountdown()
        {
            txtCtrl.text = GameContents.Instance.strDefConfig.GetStrById(m_UnormalStringIndex);
            m_BIsCountdowning = false;

            // Runs on manual stops as well as on expiry.
            if (m_DelCountDownFinish != null)
            {
                m_DelCountDownFinish();
            }
        }

        public int GetLeaveTime()
        {
            // Partial seconds are dropped; for example, 60 seconds with 12.7 elapsed gives 48.
            // After expiry the result stays at 0.
            int leaveTime = m_NcountDownTime - (int)(Time.realtimeSinceStartup - m_FBeginTime);
            if(leaveTime < 0)
            {
                leaveTime = 0;
            }
            return leaveTime;
        }

        void Update()
        {
            if (IsCountdowning)
            {
                m_NLeaveTime = m_NcountDownTime - (int)(Time.realtimeSinceStartup - m_FBeginTime);

                // The text never shows 0, because at that point the normal string replaces it.
                if (m_NLeaveTime > 0)
                {
                    txtCtrl.text = string.Format(GameContents.Instance.strDefConfig.GetStrById(m_UformatStringIndex), m_NLeaveTime);

                }
                else
                {     
                    StopCountdown();
                }
            }
        }
    }
}
