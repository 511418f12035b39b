/*
 * Drives one tile of the novel list. SetData binds a NovelTitle, or null for an empty filler tile,
 * to the cover, title, author, type badge and flag images. SetDownloadCtrl then sets the download
 * progress bar and buttons from NovelDownLoadMgr. Covers load through a coroutine chain: LoadImg
 * reads a cached PNG under the persistent CoverImg folder, and otherwise GetNovelCoverImageRemote
 * downloads the cover, shows it and writes it into that folder. While a download runs, Update
 * moves the progress bar every frame, and the NovelDownloadFinish message triggers a final refresh
 * for the matching tile.
 */
using System;
using System.IO;
using Base;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using AppLogic.MainScene.Novel;
using MyGUI;
using MyGUI.CommonDlg;
using EnhancedUI;

namespace AppLogic.Novel
{
    public class GUINovelItemCellView : MonoBehaviour
    {
        /// <summary>
        /// Raised by OnClickHandler with the bound title; GUINovelItemsLineCellView assigns it each
        /// time it binds this tile.
        /// </summary>
        public delegate void OnClickDele(AppLogic.MainScene.Novel.NovelTitle itemInfo);
        public OnClickDele onClicked;

        public Image background;

        public Image img;

        public Image type1;
        public Image type2;

        public Text Name1;
        public Text Name2;

        /// <summary>
        /// Placeholder shown while a new cover loads, so a reused tile does not keep showing the
        /// previous title's cover.
        /// </summary>
        public Sprite spriteDefaultCover;
        public LayoutElement layout;

        public Image imgPgBg;
        public Image imgDownLoadProgress;
        public Text txtDownloadPercent;
        public Button btnDownLoad;
        public Button btnStopDownLoad;
        public Image imgIsNew;
        public Image imgIsChange;

        /// <summary>
        /// The bound title; null marks an empty filler tile, and the handlers below return early or
        /// hide controls in that case.
        /// </summary>
        public AppLogic.MainScene.Novel.NovelTitle itemInfo = null;

        /// <summary>
        /// Full cache path of the last requested cover; SetData starts a new load only when the
        /// path differs, so rebinding the same title keeps the sprite already loaded.
        /// </summary>
        private string strLastImgUrl = string.Empty;

        void Awake()
        {
            // This subscribes on Awake and unsubscribes in OnDestroy, so the listener stays
            // registered for as long as the tile object exists.
            MessageHelper.AddListener<uint, ushort>(MessageName.NovelDownloadFinish, NovelDownFinish);
        }

        void OnDestroy()
        {
            MessageHelper.RemoveListener<uint, ushort>(MessageName.NovelDownloadFinish, NovelDownFinish);
        }

        /// <summary>
        /// bSmallerView is true when the panel packs three tiles per row (more than eight titles).
        /// It narrows the tile to 250 instead of 360 and raises the percent text size from 24 to
        /// 32. A null info switches the tile to its empty form through SetNullItem.
        /// </summary>
        public void SetData(AppLogic.MainScene.Novel.NovelTitle info, bool bSmallerView)
        {
            layout.preferredWidth = bSmallerView ? 250 : 360;

            itemInfo = info;

            if (info == null)
            {
                SetNullItem();
                return;
            }

            // normal
            background.color = new Color(0, 0, 0, 100 / 255f);

            // SetNullItem may have hidden these parts for an empty tile, so they are shown again
            // before being filled.
            if (!img.gameObject.activeSelf)
            {
                img.gameObject.SetActive(true);
            }

            if (!Name1.gameObject.activeSelf)
            {
                Name1.gameObject.SetActive(true);
            }

            if (!Name2.gameObject.activeSelf)
            {
                Name2.gameObject.SetActive(true);
            }

            // type
            switch (info.usType)
            {
                // usType holds a NovelType value: Novel shows the first badge, Info shows the
                // second, and any other value hides both.
                case (int)NovelData.NovelType.Novel:
                    {
                        type1.gameObject.SetActive(true);
                        type2.gameObject.SetActive(false);
                        break;
                    }
                case (int)NovelData.NovelType.Info:
                    {
                        type2.gameObject.SetActive(true);
                        type1.gameObject.SetActive(false);
                        break;
                    }
                default:
                    {
                        type1.gameObject.SetActive(false);
                        type2.gameObject.SetActive(false);
                        break;
                    }
            }

            // name
            Name1.text = info.strName;

            // author
            Name2.text = info.strAuthor;

            // image
            itemInfo = info;

            if (itemInfo != null && null != img)
            {
                // The cache path is PersistentDataPath/NovelData/CoverImg/ followed by strImgURL,
                // the same suffix that GetNovelCoverImageRemote appends to NovelImgUrl for the
                // download.
                string curRemoteUrl = string.Format("{0}/{1}/{2}/{3}", PahtUtils.PersistentDataPath(), "NovelData", "CoverImg", itemInfo.strImgURL);
                if (!strLastImgUrl.Equals(curRemoteUrl))
                {
                    strLastImgUrl = curRemoteUrl;
                    img.sprite = spriteDefaultCover;
                    // Stopping all coroutines abandons a cover load still running for a previous
                    // title, so a late result cannot overwrite this title's cover.
                    StopAllCoroutines();
                    StartCoroutine(LoadImg(curRemoteUrl));
                }
            }

            SetDownloadCtrl();

            if (null != imgIsNew)
            {
                // usNew == 1 marks a new title; any other value hides the badge.
                imgIsNew.gameObject.SetActive(itemInfo.usNew == 1);
            }
            if (null != imgIsChange)
            {
                imgIsChange.gameObject.SetActive(itemInfo.bShowChangeFlag);
            }

            if (null != txtDownloadPercent)
            {
                txtDownloadPercent.fontSize = bSmallerView ? 32 : 24;
            }
        }

        // public
        public void SetDownloadCtrl()
        {
            // Called from SetData, after an accepted download request and on NovelDownloadFinish,
            // so the tile switches between the progress view and the download button whenever the
            // state changes.
            if (null == itemInfo)
            {
                return;
            }

            // While downloading, the progress background and stop button are shown and the
            // download button is hidden. Otherwise the download button shows only if bCanDownLoad
            // is set.
            if (NovelDownLoadMgr.GetInstance().IsDowning(itemInfo.uNID, itemInfo.usType))
            {
                imgPgBg.gameObject.SetActive(true);
                imgDownLoadProgress.fillAmount = NovelDownLoadMgr.GetInstance().GetDoingPercent(itemInfo.uNID, itemInfo.usType);
                // fillAmount runs from 0 to 1 and the percent is truncated, so 0.456 shows as 45%.
                txtDownloadPercent.text = string.Format("{0}%", (int)(imgDownLoadProgress.fillAmount * 100.0f));
                if (null != btnDownLoad)
                {
                    btnDownLoad.gameObject.SetActive(false);
                }
                if (null != btnStopDownLoad)
                {
                    btnStopDownLoad.gameObject.SetActive(true);
                }
            }
            else
            {
                if (null != imgPgBg)
                {
                    imgPgBg.gameObject.SetActive(false);
                }

                if (null != btnStopDownLoad)
                {
                    btnStopDownLoad.gameObject.SetActive(false);
                }

                if (null != btnDownLoad)
                {
                    btnDownLoad.gameObject.SetActive(itemInfo.bCanDownLoad);
                }
            }
        }

        /// <summary>
        /// Polls the manager every frame so the bar moves during a download; switching the controls
        /// in or out is left to SetDownloadCtrl.
        /// </summary>
        private void Update()
        {
            if (null != itemInfo && NovelDownLoadMgr.GetInstance().IsDowning(itemInfo.uNID, itemInfo.usType))
            {         
                imgDownLoadProgress.fillAmount = NovelDownLoadMgr.GetInstance().GetDoingPercent(itemInfo.uNID, itemInfo.usType);
                txtDownloadPercent.text = string.Format("{0}%", (int)(imgDownLoadProgress.fillAmount * 100.0f));
            }
        }

        // try to load local image first, once cache not exists, load from remote
        private System.Collections.IEnumerator LoadImg(string path)
        {
            // path is the cache file path from SetData. The cache is read only when the file
            // exists and the path resolves inside the CoverImg folder. Any other case goes to the
            // remote download, which receives the same path as its save target.
            if (null != itemInfo)
            {
                if (IsInsideCoverCache(path) && File.Exists(path))
                {
                    WWW www = new WWW("file:///" + path);
                    yield return www;
                    // A failed local read logs a warning and leaves the default cover in place; it
                    // does not try the remote download.
                    if (www.error != null)
                    {
                        LogModule.Warn("Load novel cover img error, path:{0}, reason:{1}", path, www.error);
                        yield break;
                    }
                    Texture2D tex = www.texture;
                    // The sprite covers the whole texture, with its pivot at the centre (0.5,
                    // 0.5).
                    img.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                    www.Dispose();
                }
                else
                {
                    // Started as a separate coroutine on this component, so StopAllCoroutines in
                    // SetData cancels it as well.
                    StartCoroutine(GetNovelCoverImageRemote(itemInfo, path));
                }
            }
        }

        public System.Collections.IEnumerator GetNovelCoverImageRemote(NovelTitle nt, string savepath)
        {
            // strImgURL is appended to the manager's base image URL unchanged.
            string url = NovelRequestManager.GetInstance().NovelImgUrl + nt.strImgURL;
            WWW www = new WWW(url);

            // fStallTime adds up the frame time during which progress moves by less than 0.001,
            // and it resets as soon as progress moves.
            float fStallTime = 0;
            float fLastProgress = 0;
            while (!www.isDone)
            {
                yield return new WaitForEndOfFrame();

                // The request is abandoned only when an error is reported and progress has also
                // stalled for at least 10 seconds. An error after only 4 seconds of stall keeps
                // the loop waiting.
                if (string.IsNullOrEmpty(www.error) || fStallTime < 10f)
                {
                    LogModule.LogDebug("Cover image data received : " + (www.progress * 100f) + "%");
                }
                else
                {
                    LogModule.Warn(www.error);
                    www.Dispose();
                    break;
                }

                if (Math.Abs(fLastProgress - www.progress) < 0.001f)
                {
                    fStallTime += Time.deltaTime;
                }
                else
                {
                    fStallTime = 0;
                }
                // fLastProgress only grows. A drop in progress therefore resets the stall timer,
                // and the timer keeps resetting until progress comes back within 0.001 of the old
                // maximum.
                if (fLastProgress < www.progress)
                {
                    fLastProgress = www.progress;
                }
            }

            // Only a finished request without an error sets the sprite. The re-encoded PNG is
            // written only for a path inside CoverImg, so the next SetData for this title reads
            // the cover locally.
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                Texture2D tex = www.texture;
                img.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                if (IsInsideCoverCache(savepath))
                {
                    FileUtils.CheckTargetPath(savepath);
                    File.WriteAllBytes(savepath, tex.EncodeToPNG());
                }
                else
                {
                    LogModule.Warn("Novel cover img path outside cache folder, path:{0}", savepath);
                }
                www.Dispose();
            }
        }

        /// <summary>
        /// Both paths are resolved with Path.GetFullPath, so segments such as .. are collapsed
        /// before comparing. The base ends with a separator, so a sibling folder such as CoverImg2
        /// fails the prefix test. The comparison is ordinal and case-sensitive, and any exception
        /// while resolving a path counts as outside.
        /// </summary>
        private static bool IsInsideCoverCache(string path)
        {
            try
            {
                string baseDir = Path.GetFullPath(string.Format("{0}/{1}/{2}", PahtUtils.PersistentDataPath(), "NovelData", "CoverImg"))
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(baseDir, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Turns the tile into a transparent placeholder. Every part, badge, flag and download
        /// control is hidden, while the tile itself keeps its layout slot so the row keeps its
        /// spacing.
        /// </summary>
        private void SetNullItem()
        {
            background.color = Color.clear;

            if (img.gameObject.activeSelf)
            {
                img.gameObject.SetActive(false);
            }
            if (Name1.gameObject.activeSelf)
            {
                Name1.gameObject.SetActive(false);
            }
            if (Name2.gameObject.activeSelf)
            {
                Name2.gameObject.SetActive(false);
            }

            if (type1.gameObject.activeSelf)
            {
                type1.gameObject.SetActive(false);
            }
            if (type2.gameObject.activeSelf)
            {
                type2.gameObject.SetActive(false);
            }

            if (null != imgPgBg)
            {
                imgPgBg.gameObject.SetActive(false);
            }

            if (null != btnStopDownLoad)
            {
                btnStopDownLoad.gameObject.SetActive(false);
            }

            if (null != btnDownLoad)
            {
                btnDownLoad.gameObject.SetActive(false);
            }

            if (null != imgIsNew)
            {
                imgIsNew.gameObject.SetActive(false);
            }
            if (null != imgIsChange)
            {
                imgIsChange.gameObject.SetActive(false);
            }
        }

        // public
        public void OnClickHandler()
        {
            // Empty filler tiles ignore clicks.
            if (null == itemInfo)
            {
                return;
            }

            if (null != onClicked)
            {
                onClicked(itemInfo);
            }
        }

        // public
        public void ResetUI()
        {
        }

        public void BtnDownClick()
        {
            // On a mobile data connection with the wifi-only setting on, the user is asked first
            // and the handler runs with the dialog's result. In every other case the handler runs
            // at once, as if Ok had been chosen.
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork && Singleton<NovelSettingMgr>.Instance.DownLoadWifiOnly)
            {
                GuiMsgBoxNovelNetSetting.Show(NetSetingMsgBoxHandler);
            }
            else
            {
                NetSetingMsgBoxHandler(GuiCommonDlg.EnumCommonDlgResult.Ok);
            }
        }

        /// <summary>
        /// Only Ok starts a download. When DownLoad accepts the request, the change flag is cleared
        /// and SetDownloadCtrl shows the progress view at once, since Update only moves the bar and
        /// never shows it.
        /// </summary>
        void NetSetingMsgBoxHandler(GuiCommonDlg.EnumCommonDlgResult enumResult)
        {
            if (GuiCommonDlg.EnumCommonDlgResult.Ok == enumResult)
            {
                if (NovelDownLoadMgr.GetInstance().DownLoad(itemInfo))
                {
                    if (null != imgIsChange)
                    {
                        imgIsChange.gameObject.SetActive(false);
                    }

                    SetDownloadCtrl();
                }
            }
        }

        public void BtnStopDownLoad()
        {
            // This method does not change the tile's controls itself.
            NovelDownLoadMgr.GetInstance().StopDownLoad(itemInfo.uNID, itemInfo.usType);
        }

        /// <summary>
        /// Every tile receives this broadcast, so the id and type check limits the refresh to the
        /// tile bound to the finished novel.
        /// </summary>
        public void NovelDownFinish(uint uId, ushort usType)
        {
            if (null != itemInfo && itemInfo.usType == usType && itemInfo.uNID == uId)
            {
                SetDownloadCtrl();
            }
        }
    }
}
