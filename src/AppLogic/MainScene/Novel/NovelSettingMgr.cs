/*
 * Keeps the novel reader's brightness, theme colour, font colour, font size and wifi-only download
 * option in memory, and stores them in a small XML file for each account. LoadFromFile reads the
 * whole file, parses it and copies each recognised tag into the matching field. SaveToFile writes
 * all five fields back under the same tag names. Between these calls the properties read and
 * change the fields directly, and a change only reaches disk when SaveToFile runs afterwards. The
 * font colour also keeps a cached RRGGBBAA string, which its setter clears.
 */
using UnityEngine;
using System.Text;
using XMLParse;
using CppInterface;
using System.IO;
using Base;

namespace AppLogic.MainScene.Novel
{
    /// <summary>
    /// 小说系统设置相关
    /// </summary>
    public class NovelSettingMgr : Singleton<NovelSettingMgr>
    {
        /// <summary>
        /// Values are numbered from 0 in order, so All is 0, Bright is 1 and DownLoadWifiOnly is 4.
        /// </summary>
        public enum SettingType
        {
            All = 0,
            Bright , 
            ThemeColor , 
            FontSize , 
            DownLoadWifiOnly,
        }

        /// <summary>
        /// These defaults stay in effect for any tag missing from the settings file, or when no
        /// file exists.
        /// </summary>
        float                   m_FBrightPercent = 0.5f;
        Color                   m_ThemeColor = Color.blue;
        Color                   m_FontColor = Color.black;
        int                     m_NFontSize = 32;
        bool                    m_BDownLoadWifiOnly = true;

        //不用存储的
        string                  m_StrFontColor = string.Empty;

        // tag
        string                  m_rootTag = "root";
        /// <summary>
        /// The same names are used to write tags in SaveToFile and to find them in LoadFromFile, so
        /// renaming one here changes which stored values are found.
        /// </summary>
        string                  m_BrightPercentTag = "bright";
        string                  m_ThemeColorTag = "themecolor";
        string                  m_FontColorTag = "fontcolor";
        string                  m_FontSizeTag = "fontsize";
        string                  m_DownLoadWifiOnlyTag = "wifionly";

        /// <summary>
        /// Reads the current account at each call, giving for example
        /// "&lt;persistent&gt;/&lt;account&gt;/Novel/Setting.xml", and runs CheckTargetDirectory on
        /// the folder first; both the load and the save step go through it.
        /// </summary>
        private string GetFilePath()
        {
            // Settings are stored per account, under the current account's folder in persistent
            // data.
            string strLocalPath = string.Format("{0}/{1}/Novel", PahtUtils.PersistentDataPath(), CppInfoGetter.GetCurrBoxAccount());
            FileUtils.CheckTargetDirectory(strLocalPath);
            strLocalPath = strLocalPath + "/Setting.xml";

            return strLocalPath;
        }

        /// <summary>
        /// Returns false only when the settings file is absent; any existing file gives true. Tags
        /// that are missing leave the values already in memory, which may come from earlier setter
        /// calls rather than from the defaults.
        /// </summary>
        public bool LoadFromFile()
        {
            string strLocalPath = GetFilePath();
            //1.读取小说设置的数据
            if (FileUtils.IsFileExist(strLocalPath))
            {
                //读取数据
                FileStream fs = new FileStream(strLocalPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader reader = new StreamReader(fs);
                StringBuilder strBuilder = new StringBuilder();
                // Read returns the next character as an int, or -1 at the end of the stream, which
                // ends the loop; an empty file gives an empty string to parse.
                int nTmp = reader.Read();
                while (-1 != nTmp)
                {
                    strBuilder.Append(System.Convert.ToChar(nTmp));
                    nTmp = reader.Read();
                }
                reader.Close();
                fs.Close();

                //解析数据
                string strTmp = strBuilder.ToString();
                XMLTag xmlTag = XML.parseAsXML(strTmp);
                // A root tag with another name leaves every setting at its current value, yet the
                // method still reports success.
                if (string.Equals(xmlTag.name, m_rootTag, System.StringComparison.OrdinalIgnoreCase))
                {
                    //亮度
                    XMLTag brightPercentTag = xmlTag.inside(m_BrightPercentTag);
                    if (null != brightPercentTag)
                    {
                        // On a failed parse TryParse writes 0 to the field, so a malformed value
                        // resets the setting instead of keeping the default.
                        float.TryParse(brightPercentTag.content, out m_FBrightPercent);
                    }

                    //主题色
                    XMLTag themeColorTag = xmlTag.inside(m_ThemeColorTag);
                    if (null != themeColorTag)
                    {
                        // Splits on single spaces only, so "1  0 0 1" gives five parts, "1", "",
                        // "0", "0" and "1": red 1, green 0 from the empty part, blue 0 and alpha
                        // 0.
                        string[] arrStrColor = themeColorTag.content.Split(new char[] { ' ' });
                        if (null != arrStrColor)
                        {
                            float fR, fG, fB, fA;
                            // Missing colour components fall back to 0, and a missing alpha falls
                            // back to 1, giving opaque black for an empty value.
                            float.TryParse((arrStrColor.Length > 0) ? arrStrColor[0] : "0.0", out fR);
                            float.TryParse((arrStrColor.Length > 1) ? arrStrColor[1] : "0.0", out fG);
                            float.TryParse((arrStrColor.Length > 2) ? arrStrColor[2] : "0.0", out fB);
                            float.TryParse((arrStrColor.Length > 3) ? arrStrColor[3] : "1.0", out fA);

                            // Theme colour is written straight to the field, because it has no
                            // cached string.
                            m_ThemeColor = new Color(fR, fG, fB, fA);
                        }
                    }

                    //字体色
                    XMLTag fontColorTag = xmlTag.inside(m_FontColorTag);
                    if (null != fontColorTag)
                    {
                        string[] arrStrColor = fontColorTag.content.Split(new char[] { ' ' });
                        if (null != arrStrColor)
                        {
                            float fR, fG, fB, fA;
                            float.TryParse((arrStrColor.Length > 0) ? arrStrColor[0] : "0.0", out fR);
                            float.TryParse((arrStrColor.Length > 1) ? arrStrColor[1] : "0.0", out fG);
                            float.TryParse((arrStrColor.Length > 2) ? arrStrColor[2] : "0.0", out fB);
                            float.TryParse((arrStrColor.Length > 3) ? arrStrColor[3] : "1.0", out fA);

                            // Set through the property rather than the field, so the cached hex
                            // string is cleared and rebuilt from the loaded colour.
                            FontColor = new Color(fR, fG, fB, fA);
                        }
                    }

                    //字体大小
                    XMLTag fontSizeTag = xmlTag.inside(m_FontSizeTag);
                    if (null != fontSizeTag)
                    {
                        // No range check is applied, so a stored size of 0 or a negative size is
                        // taken as it is.
                        int.TryParse(fontSizeTag.content, out m_NFontSize);
                    }

                    //自动下载，仅wifi下
                    XMLTag downLoadWifiOnlyTag = xmlTag.inside(m_DownLoadWifiOnlyTag);
                    if (null != downLoadWifiOnlyTag)
                    {
                        int nBDownLoadWifiOnly = 0;
                        int.TryParse(downLoadWifiOnlyTag.content, out nBDownLoadWifiOnly);
                        // Only the value "1" turns the option on; any other or unreadable value
                        // turns it off.
                        m_BDownLoadWifiOnly = ( 1 == nBDownLoadWifiOnly);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always writes all five tags, whether or not they changed, and replaces the whole file.
        /// Both string.Format here and float.TryParse in LoadFromFile use the current culture, so
        /// the decimal separator written is the one the load step reads on the same device.
        /// </summary>
        public void SaveToFile()
        {
            string strLocalPath = GetFilePath();

            //保存设置
            XMLTag xmlTag = new XMLTag(m_rootTag);
            //亮度
            XMLTag brightPercentTag = new XMLTag(m_BrightPercentTag, string.Format("{0}", m_FBrightPercent));
            xmlTag.insert(brightPercentTag);

            //主题色
            string smClr = string.Format("{0} {1} {2} {3}", m_ThemeColor.r, m_ThemeColor.g, m_ThemeColor.b, m_ThemeColor.a);
            XMLTag themeColorTag = new XMLTag(m_ThemeColorTag, smClr);
            xmlTag.insert(themeColorTag);

            //字体色
            smClr = string.Format("{0} {1} {2} {3}", m_FontColor.r, m_FontColor.g, m_FontColor.b, m_FontColor.a);
            XMLTag fontColorTag = new XMLTag(m_FontColorTag, smClr);
            xmlTag.insert(fontColorTag);

            //字体大小
            XMLTag fontSizeTag = new XMLTag(m_FontSizeTag, m_NFontSize.ToString());
            xmlTag.insert(fontSizeTag);

            //自动下载，仅wifi下
            XMLTag downLoadWifiOnlyTag = new XMLTag(m_DownLoadWifiOnlyTag, (m_BDownLoadWifiOnly ? "1" : "0"));
            xmlTag.insert(downLoadWifiOnlyTag);

            FileUtils.WriteStringToFile(strLocalPath, xmlTag.ToString());
        }

        /// <summary>
        /// The setter stores the value without clamping, so 1.5 stays 1.5, and it does not save;
        /// SaveToFile has to be called to keep the change.
        /// </summary>
        public float BrightPercent
        {
            set { m_FBrightPercent = value; }
            get { return m_FBrightPercent; }
        }

        /// <summary>
        /// The setter does not touch the font colour cache, since that cache depends only on
        /// FontColor.
        /// </summary>
        public Color ThemeColor
        {
            set { m_ThemeColor = value; }
            get { return m_ThemeColor; }
        }

        public Color FontColor
        {
            // Clears the cached hex string so GetFontColorStr rebuilds it from the new colour.
            set { m_FontColor = value; m_StrFontColor = string.Empty; }
            get { return m_FontColor; }
        }

        /// <summary>
        /// 返回FontColor字体色的RGBA值
        /// </summary>
        /// <returns></returns>
        public string GetFontColorStr()
        {
            // The cache is only empty before the first build or after FontColor is set, because a
            // built string always has at least eight characters.
            if (string.IsNullOrEmpty(m_StrFontColor))
            {
                // Each channel is scaled to 0-255 and written as two hex digits, for example 0.5
                // giving 127, written "7F", and 0.02 giving 5, written "05".
                string strR = string.Format("{0:X}", (int)(m_FontColor.r * 255));
                // Padding is only needed for values below 16, the only ones written with a single
                // hex digit.
                if (1 == strR.Length)
                {
                    strR = "0" + strR;
                }

                string strG = string.Format("{0:X}", (int)(m_FontColor.g * 255));
                if (1 == strG.Length)
                {
                    strG = "0" + strG;
                }

                string strB = string.Format("{0:X}", (int)(m_FontColor.b * 255));
                if (1 == strB.Length)
                {
                    strB = "0" + strB;
                }

                string strA = string.Format("{0:X}", (int)(m_FontColor.a * 255));
                if (1 == strA.Length)
                {
                    strA = "0" + strA;
                }

                // The result is RRGGBBAA with no prefix, for example opaque black giving
                // "000000FF".
                m_StrFontColor = string.Format("{0}{1}{2}{3}", strR, strG, strB, strA);
            }

            return m_StrFontColor;
        }

        /// <summary>
        /// Stored without limits; the setter does not save, so SaveToFile is needed to keep a new
        /// size.
        /// </summary>
        public int FontSize
        {
            set { m_NFontSize = value; }
            get { return m_NFontSize; }
        }

        //不用保存只用保存到本地
        public bool DownLoadWifiOnly
        {
            // Saved as "1" or "0" under the wifionly tag when SaveToFile runs.
            set { m_BDownLoadWifiOnly = value; }
            get { return m_BDownLoadWifiOnly; }
        }
    }
}
