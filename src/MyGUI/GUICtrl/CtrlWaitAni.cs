/*
 * Spins a spinner rect around z by a fixed angle for each whole interval of scaled time that has
 * passed, carrying the leftover time into the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.GUICtrl
{
    class CtrlWaitAni : MonoBehaviour
    {
        public RectTransform rtFlower;
        public int nAddAngleEveryTime = -5;
        public float fTimeInterval = 0.01f;

        private float m_FLastChangeTime;
        private Vector3 m_vectRotate;
        void Awake()
        {
            m_vectRotate = new Vector3(0, 0, nAddAngleEveryTime);
            m_FLastChangeTime = Time.time;
        }

        void Update()
        {
            float fElapsedTime = Time.time - m_FLastChangeTime;
            if (fElapsedTime > fTimeInterval)
            {
                int nTimes = (int)(fElapsedTime / fTimeInterval);
                rtFlower.Rotate(m_vectRotate * nTimes);

                // Example: an interval of 0.01 with 0.035 elapsed gives 3 steps, which is -15
                // degrees with the defaults, and carries 0.005 forward.
                m_FLastChangeTime = Time.time - (fElapsedTime - fTimeInterval * nTimes);
            }
        }
		
    }
}
