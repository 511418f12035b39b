/*
 * Hides its own GameObject once a set number of real seconds have passed since Show.
 */
namespace MyGUI.CommonControl
{
    using UnityEngine;

    internal class DisappearAfterTime : MonoBehaviour
    {
        public float FDisappearAfter = 3f;// default 3 seconds
        private float m_FBeginShowTime;

        public void Show()
        {
            gameObject.SetActive(true);
            // Real time ignores Time.timeScale, so the countdown keeps running while the game is
            // paused.
            m_FBeginShowTime = Time.realtimeSinceStartup;

        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void Update()
        {
            if(gameObject.activeInHierarchy)
            {
                float elapse = Time.realtimeSinceStartup - m_FBeginShowTime;
                // With the default of 3, the object hides on the first frame at least 3 seconds
                // after Show.
                if (elapse >= FDisappearAfter)
                {
                    gameObject.SetActive(false);
                }
            }
        }

    }
}
