/*
 * Shows a short tip message that hides itself after a countdown, and maps Apple device identifiers
 * to model names. GuiCommonDlg_Tip's ShowMsg fills the text, sizes the background around it and
 * starts a timer that Update decrements each frame until the object is deactivated, while Close
 * ends it at once. AppleDeviceModelIdentifier loads an INI table from a text asset in Awake, keeps
 * the parser on a static instance, and answers lookups from a cache filled on first request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MyGUI.CommonDlg;
using UnityEngine.UI;

namespace MyGUI.CommonDlg
{
    public class GuiCommonDlg_Tip : MonoBehaviour
    {
        public float fVericalOffSet = 32f;
        public float fHorizontalOffSet = 60f;

        public Text txtMsg;
        public RectTransform rtfText;
        public RectTransform rectBg;

        bool m_BIsShowingTipDlg;
        /// <summary>
        /// Seconds left before the tip hides; Update reduces it by Time.deltaTime, so it follows
        /// the game's time scale.
        /// </summary>
        float m_FTipDlgRemaindTime;

        public void Awake()
        {
        }
        public void ShowMsg(int nStrIndex, float fRemainTime = 2f)
        {
            string strMsg = Singleton<GameContents>.Instance.strDefConfig.GetStrById((uint)nStrIndex);

            ShowMsg(strMsg, fRemainTime);
        }
        public void ShowMsg(string strMsg, float fRemainTime = 2f)
        {
            // Without a text component nothing happens: the object keeps its current state and no
            // timer starts.
            if (txtMsg != null)
            {
                gameObject.SetActive(true);

                this.txtMsg.text = strMsg;

                AdjustBg();

                m_BIsShowingTipDlg = true;
                m_FTipDlgRemaindTime = fRemainTime;
            }
        }

        public void Close()
        {
            gameObject.SetActive(false);

            m_BIsShowingTipDlg = false;
            m_FTipDlgRemaindTime = 0f;
        }

        protected void Update()
        {
            if (m_BIsShowingTipDlg)
            {
                // 计时
                m_FTipDlgRemaindTime -= Time.deltaTime;
                if (m_FTipDlgRemaindTime <= 0f)
                {
                    gameObject.SetActive(false);
                    m_BIsShowingTipDlg = false;
                }
            }
        }

        private void AdjustBg()
        {
            if (rectBg != null && txtMsg != null && rtfText != null)
            {
                float fWidth = txtMsg.preferredWidth;
                if(fWidth > rtfText.sizeDelta.x)
                    fWidth = rtfText.sizeDelta.x;
                // Example: a preferred width of 500 in a 400-wide text box clamps to 400, giving
                // 400 + 60*2 = 520 wide; a preferred height of 40 gives 40 + 32*2 = 104 tall.
                rectBg.sizeDelta = new Vector2(fWidth + fHorizontalOffSet * 2f, txtMsg.preferredHeight + fVericalOffSet * 2f);
            }
        }
    }
}

public class AppleDeviceModelIdentifier : MonoBehaviour
{
    public static AppleDeviceModelIdentifier s_Instance;

    public IniParser iniParser;
    private Dictionary<string, string> m_CachedData = new Dictionary<string,string>();

    void Awake()
    {
        s_Instance = this;

        string filePathName = "DataConfigs/AppleDeviceModelIdentifier.bytes";

        ReadFileFromStreamming(filePathName, (stream) => { 
            AppleDeviceModelIdentifier.s_Instance.iniParser = new IniParser(filePathName, stream);
        });
    }

    public static AppleDeviceModelIdentifier GetInstance()
    {
        if (s_Instance == null)
        {
            GameObject go = new GameObject("AppleDeviceModelIdentifier");
            // AddComponent runs Awake at once on the new active object, which assigns s_Instance
            // and loads the table.
            s_Instance = go.AddComponent<AppleDeviceModelIdentifier>();
        }

        return s_Instance;
    }

    public string GetModelName(string strName)
    {
        string strModelName = null;

        if (m_CachedData.TryGetValue(strName, out strModelName))
            return strModelName;

        // Before the table is loaded the identifier itself is returned uncached, so a later call
        // can still find the real name.
        if (iniParser == null)
            return strName;

        string strTableName = "Models";

        strModelName = iniParser.GetSetting(strTableName, strName);

        // The earlier TryGetValue miss means this Add never meets a duplicate key; GetSetting's
        // result is cached as is.
        m_CachedData.Add(strName, strModelName);
        
        return strModelName;
    }

    public void ReadFileFromStreamming(string SourceFile, Action<byte[]> action)
    {
        ReadFileFromStream(SourceFile, action);
    }

    public void ReadFileFromStream(string SourceFile, Action<byte[]> action)
    {
        LogModule.LogDebug("AppleDeviceModelIdentifier file = " + SourceFile);

        TextAsset file= ResManager.LoadAsset<TextAsset>(SourceFile);

        action(file.bytes);
    }
}
