/*
 * Binds a UI slider to the shared brightness controller: Awake seeds the slider from the
 * controller's last set value, each change is written to the native setting, and
 * RestoreOriginalValue writes back the brightness recorded at startup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MyGUI.GUICtrl
{
    public class BrightnessSlider : MonoBehaviour
    {
        public Slider brightSlider;

        void Awake()
        {
            brightSlider.value = UnityBrightnessController.GetInstance().Brightness;
        }

        public void DoValueChange(float value)
        {
            UnityBrightnessController.GetInstance().SetNativeBrightness(value);
        }

        public float GetSliderValue()
        {
            return brightSlider.value;
        }

        public void RestoreOriginalValue()
        {
            UnityBrightnessController.GetInstance().Restore();
        }
    }
}
