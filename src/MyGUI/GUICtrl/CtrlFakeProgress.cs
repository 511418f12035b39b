/*
 * Fakes a loading bar by raising an Image fill each frame: quickly up to fThreshhold, then very
 * slowly, then quickly to full once FinishPg is called, optionally hiding the bar at that point.
 * BeginPg must be called first to reset the fill and show the bar.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.GUICtrl
{
    public class CtrlFakeProgress : MonoBehaviour
    {
        public Image imgPg;

        public bool bDisapperWhenFinish = true;
        public float fThreshhold = 0.70f;
        public float fStartSpeed = 0.01f;
        public float fVerySlowSpeed = 0.001f;
        public float fQuickFinishSpeed = 0.2f;

        private PgState m_PgState;

        public void BeginPg()
        {
            m_PgState = PgState.StartSlow;
            imgPg.fillAmount = 0f;
            gameObject.SetActive(true);
        }

        public void FinishPg()
        {
            m_PgState = PgState.QuickFinish;
        }

        void Update()
        {
            // Once the fill reaches 1 only the quick finish still runs, to hide the bar.
            if (imgPg != null && (imgPg.fillAmount < 1.0f || m_PgState == PgState.QuickFinish))
            {
                switch(m_PgState)
                {
                    case PgState.StartSlow:
                        // Steps are added per frame and are not scaled by time; with the defaults,
                        // 0.01 per frame reaches 0.7 after about 70 frames.
                        imgPg.fillAmount += fStartSpeed;
                        if (imgPg.fillAmount >= fThreshhold)
                        {
                            m_PgState = PgState.VerySlow;
                        }
                        break;
                    case PgState.VerySlow:
                        // Creeps toward 1, and once the fill reaches 1 nothing more happens until
                        // FinishPg.
                        imgPg.fillAmount += fVerySlowSpeed;
                        break;
                    case PgState.QuickFinish:
                        imgPg.fillAmount += fQuickFinishSpeed;

                        // Unity clamps fillAmount to 1, so this test catches the full bar after a
                        // few steps of 0.2.
                        if (imgPg.fillAmount >= 0.9999f && bDisapperWhenFinish)
                        {
                            gameObject.SetActive(false);
                        }
                        break;
                }

                
            }
        }

        private enum PgState : int
        {
            StartSlow,
            VerySlow,
            QuickFinish
        }
    }
}
