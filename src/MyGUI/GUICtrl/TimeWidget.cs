/*
 * Shows the local clock as hours and minutes in a Text, set on Awake and refreshed by a frame
 * counter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.GUICtrl
{
    public class TimeWidget : MonoBehaviour
    {
        public Text timeText;

        private float fTime;

        private float fTimeDelta = 30;

        void Awake()
        {
            SetTime();
        }

        void LateUpdate()
        {
            // Counts LateUpdate calls, not seconds, so with the default of 30 the text refreshes
            // every 31st frame.
            if (fTime < fTimeDelta)
            {
                fTime++;
                return;
            }

            fTime = 0.0f;
            SetTime();
        }

        void SetTime()
        {
            DateTime dt = DateTime.Now;
            timeText.text = dt.ToString("HH:mm");
        }
    }

}
