/*
 * Shows the device battery level on a UI image, reading it once in Awake and then refreshing it
 * from the platform call at a fixed frame interval; SetColor tints rim and fill alike.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.GUICtrl
{
    public class BatteryStat : MonoBehaviour
    {
        private float fTimeDelta = 30;
        private float fTime;
        public Image batteryRim;
        public Image batteryFill;

        void Awake()
        {
            batteryFill.fillAmount = GetBatteryQuantity();
        }

        void LateUpdate()
        {
            //refresh setting
                if (fTime < fTimeDelta)
                {
                    // Counts frames, not seconds: from 0, thirty increments pass before the reset
                    // branch runs, so the fill refreshes once every 31 LateUpdate calls.
                    fTime++;
                    return;
                }
                else
                {
                    fTime = 0;
                }

                //refresh battery fill
                batteryFill.fillAmount = GetBatteryQuantity();
        }

        public void SetColor(Color color)
        {
            batteryRim.color = color;
            batteryFill.color = color;
        }


        private float GetBatteryQuantity()
        {
            return PlatFormFunc.GetBatteryQuantity();
        }
    }
}
