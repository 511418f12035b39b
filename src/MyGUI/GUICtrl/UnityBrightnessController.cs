/*
 * Keeps one shared component that reads and writes screen brightness through the statically
 * imported BrightnessPlugin calls. GetInstance finds an existing component or creates one on a
 * GameObject that survives scene loads. Awake records the native brightness as the original value,
 * which Restore later writes back. Brightness reports the last value set through this class rather
 * than rereading the native setting.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System;
using static BrightnessPlugin;

namespace MyGUI.GUICtrl
{
    /// <summary>
    /// 通过原生插件接口获取、设置亮度
    /// </summary>
    public class UnityBrightnessController : MonoBehaviour
    {
        private static UnityBrightnessController m_Instance;

        private float originalBrightness = 0;
        private float brightness = 0;

        public static UnityBrightnessController GetInstance()
        {
            if (null == m_Instance)
            {
                // The scene is searched only while nothing is cached, so an existing component is
                // reused before a new one is created.
                m_Instance = FindObjectOfType(typeof(UnityBrightnessController)) as UnityBrightnessController;

                if (null == m_Instance)
                {
                    GameObject go = new GameObject("UnityBrightnessController");
                    DontDestroyOnLoad(go);
                    // The new GameObject is active, so AddComponent runs Awake at once and the
                    // original brightness is stored before GetInstance returns.
                    m_Instance = go.AddComponent<UnityBrightnessController>();
                }
            }

            return m_Instance;
        }

        void Awake()
        {
            // Store the native brightness value.
            StoreNativeBrightness();

            // Initialize the brightness to be the original brightness
            brightness = originalBrightness;
        }

        public void StoreNativeBrightness()
        {
            originalBrightness = getBrightness();

        }

        public float Brightness
        {
            get { return brightness; }
        }

        public float OriginalBrightness
        {
            get { return originalBrightness; }
        }

        [Obsolete("引发 java.lang.ClassNotFoundException")]
        public float GetNativeBrightness()
        {
            brightness = getBrightness();
            return brightness;
        }


        public void SetNativeBrightness(float value)
        {
            setBrightness(value);
            // The value is cached only after the native call, so Brightness matches what was last
            // applied.
            brightness = value;
        }

        public void Restore()
        {
            SetNativeBrightness(originalBrightness);
        }
    }
}
