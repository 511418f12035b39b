/*
 * Drives an on/off switch with an extra waiting state, each state showing its own background, knob
 * or spinner. Setting SwitchState always calls ShowAni, which toggles what is visible and, for On
 * or Off, tweens the knob's local x with iTween over 0.5 seconds. Awake computes the knob's two
 * end positions from the background rects and then sets the initial Off state. OnTouch cycles Off,
 * Waiting, On and back to Off.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.GUICtrl
{
    class CtrlSwitch : MonoBehaviour
    {
        public RectTransform rtOnBg;
        public RectTransform rtOffBg;
        public RectTransform rtToggle;

        public Transform tfWaitAni;

        private Vector2 m_PosToggleOff;
        private Vector2 m_PosToggleOn;

        private EnumSwitchState m_EnumSwitchState;

        /// <summary>
        /// Setting the same value again still reruns the visibility changes and the tween.
        /// </summary>
        public EnumSwitchState SwitchState
        {
            get
            {
                return m_EnumSwitchState;
            }
            set
            {
                m_EnumSwitchState = value;
                ShowAni();
            }
        }

        void ShowAni()
        {
            switch (m_EnumSwitchState)
            {
                // While waiting, only the spinner stays visible.
                case EnumSwitchState.Waiting:
                    rtOnBg.gameObject.SetActive(false);
                    rtOffBg.gameObject.SetActive(false);
                    rtToggle.gameObject.SetActive(false);
                    tfWaitAni.gameObject.SetActive(true);
                    break;
                case EnumSwitchState.On:
                    rtOnBg.gameObject.SetActive(true);
                    rtOffBg.gameObject.SetActive(false);
                    rtToggle.gameObject.SetActive(true);
                    tfWaitAni.gameObject.SetActive(false);

                    iTween.MoveTo(rtToggle.gameObject, iTween.Hash(
                        "x", m_PosToggleOn.x,
                        "islocal", true,
                        "time", 0.5f,
                        "easetype", iTween.EaseType.easeOutSine
                        ));
                    break;
                case EnumSwitchState.Off:
                    rtOnBg.gameObject.SetActive(false);
                    rtOffBg.gameObject.SetActive(true);
                    rtToggle.gameObject.SetActive(true);
                    tfWaitAni.gameObject.SetActive(false);

                    iTween.MoveTo(rtToggle.gameObject, iTween.Hash(
                        "x", m_PosToggleOff.x,
                        "islocal", true,
                        "time", 0.5f,
                        "easetype", iTween.EaseType.easeOutSine
                        ));
                    break;
            }
        }

        void Awake()
        {
            // Takes the left edge of the off background plus half the knob width. With centered
            // pivots, a background at x 0 and width 100 and a knob of width 40 give -30.
            float x = rtOffBg.anchoredPosition.x - rtOffBg.sizeDelta.x / 2;
            float knobX = x + rtToggle.sizeDelta.x / 2;
            m_PosToggleOff = new Vector2(knobX, rtToggle.anchoredPosition.y);

            // Mirrors the off position on the right edge, so the same sizes give +30.
            x = rtOnBg.anchoredPosition.x + rtOnBg.sizeDelta.x / 2;
            knobX = x - rtToggle.sizeDelta.x / 2;
            m_PosToggleOn = new Vector2(knobX, rtToggle.anchoredPosition.y);

            // Goes through the setter, so the knob is tweened to the off side from the start.
            SwitchState = EnumSwitchState.Off;
        }

        public void OnTouch()
        {
            // A touch while Off moves to Waiting, not straight to On.
            if (SwitchState == EnumSwitchState.Off)
            {
                SwitchState = EnumSwitchState.Waiting;
            }
            else if (SwitchState == EnumSwitchState.Waiting)
            {
                SwitchState = EnumSwitchState.On;
            }
            else
            {
                SwitchState = EnumSwitchState.Off;
            }
        }

        public enum EnumSwitchState : int
        {
            Off,
            On,
            Waiting
        }
    }
}
