/*
 * Reading-settings panel that shows and edits the shared NovelSettingMgr values: theme color with
 * its paired font color, font size, wifi-only downloading and, on close, brightness. Each time the
 * panel is enabled, InitCtrl finds the buttons that match the stored values and runs their click
 * handlers while m_BIsForInit is set, so they only update values and sprites without saving or
 * broadcasting. SettingChange(All) then recolors the panel. A user click writes the singleton,
 * saves it to file and broadcasts NovelSettingChange. The panel also listens for that message, so
 * a theme change recolors its own background and texts.
 */
using UnityEngine;
using MyGUI.GUICtrl;
using UnityEngine.UI;

namespace AppLogic.MainScene.Novel
{
    /// <summary>
    /// 阅读设置界面
    /// </summary>
    public class GuiNovelSettingDlg : MonoBehaviour
    {
        /// <summary>
        /// 主题背景按钮
        /// </summary>
        public Image[]      imgColor;

        /// <summary>
        /// 字体颜色
        /// </summary>
        public Color[]      colorFonts;
        /// <summary>
        /// 字体大小
        /// </summary>
        public int[]        nFontSizes;

        /// <summary>
        /// 主题背景按钮
        /// </summary>
        public Button[]     btnThemes;

        /// <summary>
        /// 字体大小按钮
        /// </summary>
        public Button[]     btnFontsizes;

        /// <summary>
        /// 只在wifi环境下下载按钮
        /// </summary>
        public Button       btnWifiOnly;

        /// <summary>
        /// 随时下载按钮
        /// </summary>
        public Button       btnDownLoadAlways;

        /// <summary>
        /// 默认主题小圆点图片
        /// </summary>
        public Sprite       spriteThemeBtnNormal;

        /// <summary>
        /// 选中主题小圆点图片
        /// </summary>
        public Sprite       spriteThemeBtnSel;

        /// <summary>
        /// 默认字体大小图片
        /// </summary>
        public Sprite       spriteFontSizeBtnNormal;

        /// <summary>
        /// 选中字体大小图片
        /// </summary>
        public Sprite       spriteFontSizeBtnSel;

        /// <summary>
        /// 默认下载方式按钮图片
        /// </summary>
        public Sprite       spriteWifiBtnNormal;

        /// <summary>
        /// 选中下载方式按钮图片
        /// </summary>
        public Sprite       spriteWifiBtnSel;

        /// <summary>
        /// 阅读亮度
        /// </summary>
        public BrightnessSlider brightnessSlider;

        /// <summary>
        /// 阅读界面背景插图
        /// </summary>
        public Image        imgSettingBgPanel;

        /// <summary>
        /// 亮度说明文字
        /// </summary>
        public Text         txtBrightTitle;

        /// <summary>
        /// 主题颜色说明文字
        /// </summary>
        public Text         txtThemeTitle;

        /// <summary>
        /// 字体大小说明文字
        /// </summary>
        public Text         txtFontSizeTitle;

        /// <summary>
        /// wifi说明文字
        /// </summary>
        public Text         txtWifiTitle;

        #region 属性
        /// <summary>
        /// Font size written by SetDefaultValue; it is not looked up in nFontSizes, so no size
        /// button is highlighted unless the array contains this value.
        /// </summary>
        public int nDefaultFontSize = 28;

        /// <summary>
        /// True only while InitCtrl runs; every click handler checks it to skip SaveToFile and the
        /// broadcast when it is only reflecting stored values.
        /// </summary>
        private bool        m_BIsForInit = false;
        #endregion


        #region 方法
        void Awake()
        {
            // Registered once in Awake rather than in OnEnable, so the handler keeps receiving
            // changes from any sender while the panel is active; removed in OnDestroy.
            MessageHelper.AddListener<NovelSettingMgr.SettingType>(MessageName.NovelSettingChange, SettingChange);
        }

        void OnDestroy()
        {
            MessageHelper.RemoveListener<NovelSettingMgr.SettingType>(MessageName.NovelSettingChange, SettingChange);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected void Start()
        {
            // On first activation OnEnable has already called InitCtrl, so this repeats it; both
            // passes read the same stored values and end with the same selection.
            InitCtrl();
        }

        void OnEnable()
        {
            InitCtrl();

            // InitCtrl suppresses the broadcast, so colors are applied directly here; All takes
            // the theme branch in SettingChange.
            SettingChange(NovelSettingMgr.SettingType.All);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitCtrl()
        {
            m_BIsForInit = true;

            //主题色
            if (imgColor != null)
            {
                for (int i = 0; i < imgColor.Length; i++)
                {
                    // Takes the first swatch whose color equals the stored theme color; if none
                    // matches, no theme button is highlighted and the stored font color is left as
                    // it is.
                    if (imgColor[i] != null && imgColor[i].color == Singleton<NovelSettingMgr>.Instance.ThemeColor)
                    {
                        // Reusing the click handler also sets FontColor to colorFonts[i], so the
                        // font color is brought back in line with the matched theme.
                        BtnThemeColorClick(i);
                        break;
                    }
                }
            }

            //字体大小
            if(nFontSizes != null)
            {
                for (int i = 0; i < nFontSizes.Length; i++)
                {
                    // Matches the size by value; a stored size missing from nFontSizes leaves
                    // every size button showing its normal sprite.
                    if(nFontSizes[i] == Singleton<NovelSettingMgr>.Instance.FontSize)
                    {
                        BtnFontSizeClick(i);
                        break;
                    }
                }
            }
            //wifi下载
            SetWifiBtn();
            // Cleared so later user clicks save and broadcast again.
            m_BIsForInit = false;
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultValue()
        {
            // Writes defaults into the manager only; nothing here saves, broadcasts or refreshes
            // the button sprites.
            Singleton<NovelSettingMgr>.Instance.FontSize = nDefaultFontSize;
            if (imgColor != null && imgColor.Length > 0 && imgColor[0] != null)
            {
                // Index 0 of imgColor and colorFonts is the default theme and font color pair.
                Singleton<NovelSettingMgr>.Instance.ThemeColor = imgColor[0].color;
            }
            if (colorFonts != null && colorFonts.Length > 0)
            {
                Singleton<NovelSettingMgr>.Instance.FontColor = colorFonts[0];
            }
        }

        /// <summary>
        /// 添加一个阅读设置界面
        /// </summary>
        /// <param name="tfParent"></param>
        /// <returns></returns>
        public static GuiNovelSettingDlg AddDlg(Transform tfParent)
        {
            // Returns null when the prefab cannot be loaded or instantiated.
            GameObject prefab = ResManager.LoadAsset<GameObject>("Prefab/GUI/Novel/NovelSettingDlg.prefab");
            if (prefab != null)
            {
                GameObject objInst = GameObject.Instantiate(prefab);
                if (objInst != null)
                {
                    RectTransform rt = objInst.GetComponent< RectTransform>();
                    // After parenting, scale and position are reset so the panel sits at the
                    // parent's origin at unit scale.
                    rt.SetParent(tfParent);
                    rt.localScale = Vector3.one;
                    rt.anchoredPosition = new Vector2(0, 0);
                    // Activating the instance lets OnEnable load the stored settings into the
                    // controls.
                    rt.gameObject.SetActive(true);
                    // With a zero sizeDelta the rect is exactly the area its anchors span in the
                    // parent.
                    rt.sizeDelta = new Vector2(0, 0);
                    // Null if the prefab root has no GuiNovelSettingDlg component.
                    return objInst.GetComponent<GuiNovelSettingDlg>();
                }
            }
            return null;
        }

        /// <summary>
        /// 阅读设置界面关闭按钮
        /// </summary>
        public void BtnCloseClick()
        {
            // Brightness is persisted only here, from the slider's value; the other settings are
            // saved on each click.
            gameObject.SetActive(false);
            Singleton<NovelSettingMgr>.Instance.BrightPercent = brightnessSlider.GetSliderValue();
            Singleton<NovelSettingMgr>.Instance.SaveToFile();
        }

        /// <summary>
        /// 点击主题颜色按钮
        /// </summary>
        /// <param name="nIndex"></param>
        public void BtnThemeColorClick(int nIndex)
        {
            //设置主题色
            if (imgColor != null && nIndex < imgColor.Length && imgColor[nIndex] != null)
            {
                // imgColor, colorFonts and btnThemes are parallel by index. For example, index 2
                // sets ThemeColor to imgColor[2].color and FontColor to colorFonts[2], and
                // highlights btnThemes[2]. An index past an array's end skips only that array.
                Singleton<NovelSettingMgr>.Instance.ThemeColor = imgColor[nIndex].color;
            }

            if(colorFonts != null && nIndex < colorFonts.Length)
            {
                Singleton<NovelSettingMgr>.Instance.FontColor = colorFonts[nIndex];
            }
            //设置按钮选中项
            if(btnThemes != null)
            {
                for (int i = 0; i < btnThemes.Length; i++)
                {
                    if (btnThemes[i] != null)
                    {
                        // Every other theme button is reset to the normal sprite, so at most one
                        // appears selected.
                        btnThemes[i].image.sprite = (i == nIndex ? spriteThemeBtnSel : spriteThemeBtnNormal);
                    }
                }
            }
            
            if(!m_BIsForInit)
            {
                Singleton<NovelSettingMgr>.Instance.SaveToFile();
                // This panel receives the broadcast too, through the listener added in Awake, and
                // recolors itself.
                MessageHelper.Broadcast(MessageName.NovelSettingChange, NovelSettingMgr.SettingType.ThemeColor);
            }
        }

        /// <summary>
        /// 设置字体大小
        /// </summary>
        /// <param name="nIndex"></param>
        public void BtnFontSizeClick(int nIndex)
        {
            if (nFontSizes != null && nIndex < nFontSizes.Length)
            {
                // nFontSizes and btnFontsizes are parallel by index, in the same way as the theme
                // arrays.
                Singleton<NovelSettingMgr>.Instance.FontSize = nFontSizes[nIndex];
            }

            if (btnFontsizes != null)
            {
                for (int i = 0; i < btnFontsizes.Length; i++)
                {
                    if(btnFontsizes[i] != null)
                    {
                        btnFontsizes[i].image.sprite = (i == nIndex ? spriteFontSizeBtnSel : spriteFontSizeBtnNormal);
                    }
                }
            }

            if (!m_BIsForInit)
            {
                Singleton<NovelSettingMgr>.Instance.SaveToFile();
                // SettingChange in this class ignores the FontSize type, so this panel does not
                // recolor on it.
                MessageHelper.Broadcast(MessageName.NovelSettingChange, NovelSettingMgr.SettingType.FontSize);
            }
        }

        /// <summary>
        /// 只在wifi下才下载
        /// </summary>
        public void BtnWifiOnlyClick()
        {
            // This handler and BtnDownloadAlway set the same bool to opposite values, which makes
            // the two buttons mutually exclusive.
            Singleton<NovelSettingMgr>.Instance.DownLoadWifiOnly = true;
            SetWifiBtn();
            if (!m_BIsForInit)
            {
                Singleton<NovelSettingMgr>.Instance.SaveToFile();
                MessageHelper.Broadcast(MessageName.NovelSettingChange, NovelSettingMgr.SettingType.DownLoadWifiOnly);
            }
        }

        /// <summary>
        /// 随时下载章节
        /// </summary>
        public void BtnDownloadAlway()
        {
            Singleton<NovelSettingMgr>.Instance.DownLoadWifiOnly = false;
            SetWifiBtn();
            if (!m_BIsForInit)
            {
                Singleton<NovelSettingMgr>.Instance.SaveToFile();
                MessageHelper.Broadcast(MessageName.NovelSettingChange, NovelSettingMgr.SettingType.DownLoadWifiOnly);
            }
        }

        private void SetWifiBtn()
        {
            // If either wifi sprite is unassigned, both buttons are left untouched.
            if(spriteWifiBtnNormal != null && spriteWifiBtnSel)
            {
                if (btnWifiOnly != null)
                {
                    btnWifiOnly.image.sprite = Singleton<NovelSettingMgr>.Instance.DownLoadWifiOnly ? spriteWifiBtnSel : spriteWifiBtnNormal;
                }
                if(btnDownLoadAlways != null)
                {
                    // The opposite choice of sprite from btnWifiOnly, so only one of the two
                    // buttons shows as selected.
                    btnDownLoadAlways.image.sprite = Singleton<NovelSettingMgr>.Instance.DownLoadWifiOnly ? spriteWifiBtnNormal : spriteWifiBtnSel;
                }
            }
        }

        /// <summary>
        /// 重新取设置，并应用
        /// </summary>
        public void SettingChange(NovelSettingMgr.SettingType settingType)
        {
            //主题背景色
            if(settingType == NovelSettingMgr.SettingType.All || settingType == NovelSettingMgr.SettingType.ThemeColor)
            {
                if(imgSettingBgPanel != null)
                {
                    // Takes RGB from the theme and keeps the panel's own alpha. For example, theme
                    // (1, 0.9, 0.8, 1) with panel alpha 0.95 gives (1, 0.9, 0.8, 0.95).
                    imgSettingBgPanel.color = new Color(Singleton<NovelSettingMgr>.Instance.ThemeColor.r, Singleton<NovelSettingMgr>.Instance.ThemeColor.g, Singleton<NovelSettingMgr>.Instance.ThemeColor.b, imgSettingBgPanel.color.a);

                    // All text recoloring sits inside the imgSettingBgPanel null check, so without
                    // a background image no text colors change.
                    if (txtBrightTitle != null) txtBrightTitle.color = Singleton<NovelSettingMgr>.Instance.FontColor;
                    if (txtThemeTitle != null) txtThemeTitle.color = Singleton<NovelSettingMgr>.Instance.FontColor;
                    if (txtFontSizeTitle != null) txtFontSizeTitle.color = Singleton<NovelSettingMgr>.Instance.FontColor;
                    if (txtWifiTitle != null) txtWifiTitle.color = Singleton<NovelSettingMgr>.Instance.FontColor;
                    if (btnFontsizes != null)
                    {
                        foreach (Button btn in btnFontsizes)
                        {
                            if (btn != null)
                            {
                                // Called without the includeInactive flag, so only active Text
                                // components under each button are recolored.
                                Text[] texts = btn.GetComponentsInChildren<Text>();
                                foreach (Text txt in texts)
                                {
                                    if (txt != null)
                                    {
                                        txt.color = Singleton<NovelSettingMgr>.Instance.FontColor;
                                    }
                                }
                            }
                        }
                    }
                    if (btnWifiOnly != null)
                    {
                        Text[] texts = btnWifiOnly.GetComponentsInChildren<Text>();
                        foreach (Text txt in texts)
                        {
                            if (txt != null)
                            {
                                txt.color = Singleton<NovelSettingMgr>.Instance.FontColor;
                            }
                        }
                    }
                    if (btnDownLoadAlways != null)
                    {
                        Text[] texts = btnDownLoadAlways.GetComponentsInChildren<Text>();
                        foreach (Text txt in texts)
                        {
                            if (txt != null)
                            {
                                txt.color = Singleton<NovelSettingMgr>.Instance.FontColor;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
