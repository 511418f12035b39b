using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using AppLogic;
using CppInterface;
using Base;

namespace AppLogic.MainScene.Novel
{
    /// <summary>
    /// Action information about Novel data exchange
    /// </summary>
    public class NovelRequestManager : MonoBehaviour
    {
        /// <summary>
        /// Lazily resolved: an instance already placed in the scene is reused; otherwise a
        /// persistent object is created, so every caller shares one manager.
        /// </summary>
        private static NovelRequestManager m_Instance = null;
        public static NovelRequestManager GetInstance()
        {
            if (null == m_Instance)
            {
                m_Instance = UnityEngine.Object.FindObjectOfType(typeof(NovelRequestManager)) as NovelRequestManager;
                if (null == m_Instance)
                {
                    GameObject go = new GameObject("NovelRequestManager");
                    // Keeps the manager and its cover-image cache alive across scene loads, so
                    // running download coroutines are not cut off.
                    DontDestroyOnLoad(go);
                    m_Instance = go.AddComponent<NovelRequestManager>();
                }
            }
            return m_Instance;
        }

        /// <summary>
        /// The listener is registered here and never removed, so each live instance keeps answering
        /// update notices with a content request.
        /// </summary>
        void Awake()
        {
            MessageHelper.AddListener<NovelTitle>(MessageName.NovelCheckUpdatesInTitlesReceived, 
                NovelCheckUpdatesInTitlesReceiveHandler);
        }

        /// <summary>
        /// Actually post path.
        /// </summary>
        public string NovelHostUrl
        {
            get
            {
                // Resolved once and cached; an empty config value is looked up again on every
                // access.
                if (string.IsNullOrEmpty(m_SNovelHost))
                {
                    // setting URL
                    if (Singleton<AppManager>.Get().IsDebug)
                    {
                        m_SNovelHost = Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_NOVEL_Debug");
                    }
                    else
                    {
                        m_SNovelHost = Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_NOVEL");
                    }
                }
                return m_SNovelHost;
            }
        }

        /// <summary>
        /// Actually post path.
        /// </summary>
        public string NovelImgUrl
        {
            get
            {
                if (string.IsNullOrEmpty(m_SNovelImgUrl))
                {
                    // setting URL
                    if (Singleton<AppManager>.Get().IsDebug)
                    {
                        m_SNovelImgUrl = Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_NovelImg_Debug");
                    }
                    else
                    {
                        m_SNovelImgUrl = Singleton<GameContents>.Get().commonConfig.GetStrValue("URL_NovelImg");
                    }
                }
                return m_SNovelImgUrl;
            }
        }

        /// <summary>
        /// Launch a request to get summaries.
        /// </summary>
        public void PostTitlesRequest()
        {
            NovelData data = Singleton<AppManager>.Get().novelData;
            string strAccount = CppInfoGetter.GetCurrBoxAccount();
            string strTimeStamp = TimeStamp.GetNowTimeStamp();
            // Each request signs the account and current timestamp with an MD5 digest; the same
            // three values fill the placeholders of the host URL format.
            string strMD5 = Passport99.PDesc.Std_Encrypt_MD5("APP_CHANNEL_KEY" + strAccount + strTimeStamp, "UTF-8");

            Dictionary<string, string> keyset = new Dictionary<string, string>();
            keyset.Add("time",
            data.LastTitleUpdateTimestamp);

            // The command string "1-1-1" selects the titles list; the post type tells the
            // shared post routine which handler the response belongs to.
            StartCoroutine(Singleton<AppManager>.Get().novelData.PostRequest(
                    string.Format(NovelHostUrl, strAccount, strTimeStamp, strMD5),
                    "1-1-1",
                    keyset,
                    (uint)NovelPostType.UpdateNovelTitle,
                    null)
                );
        }

        /// <summary>
        /// Check whether need to refresh the novel string resource.
        /// </summary>
        /// <param name="info"></param>
        public void CheckContentsUpdate(NovelTitle info)
        {
            NovelData data = Singleton<AppManager>.Get().novelData;
            // Novels already stored locally only ask for changes since their contents update time;
            // unknown novels fetch the full contents.
            if (data.CheckContentsExistByNIDandType(info.uNID, info.usType))
            {
                CheckNovelTitleItemUpdate(info, info.uContentsUpdateTime.ToString());
            }
            else
            {
                PostContentRequest(info);
            }
        }

        /// <summary>
        /// Refresh the novel string resource.
        /// </summary>
        /// <param name="info"></param>
        public void PostContentRequest(NovelTitle info)
        {
            NovelData data = Singleton<AppManager>.Get().novelData;
            string strAccount = CppInfoGetter.GetCurrBoxAccount();
            string strTimeStamp = TimeStamp.GetNowTimeStamp();
            string strMD5 = Passport99.PDesc.Std_Encrypt_MD5("APP_CHANNEL_KEY" + strAccount + strTimeStamp, "UTF-8");

            Dictionary<string, string> keyset = new Dictionary<string, string>();
            keyset.Add("type", info.usType.ToString());
            // The backup table travels with the request, so the response handler knows which
            // title, episode or chapter it answers.
            Hashtable backup = new Hashtable();
            backup[NovelHelper.TitleHashKey] = info;

            StartCoroutine(data.PostRequest(
                string.Format(NovelHostUrl, strAccount, strTimeStamp, strMD5),
                "1-1-2-" + info.uNID,
                keyset,
                (uint)NovelPostType.UpdateNovelContent,
                backup)
                );
        }

        /// <summary>
        /// Check whether need to refresh data for the novel
        /// </summary>
        /// <param name="info"></param>
        /// <param name="timestamp"></param>
        public void CheckNovelTitleItemUpdate(NovelTitle info, string timestamp)
        {
            NovelData data = Singleton<AppManager>.Get().novelData;
            string strAccount = CppInfoGetter.GetCurrBoxAccount();
            string strTimeStamp = TimeStamp.GetNowTimeStamp();
            string strMD5 = Passport99.PDesc.Std_Encrypt_MD5("APP_CHANNEL_KEY" + strAccount + strTimeStamp, "UTF-8");

            Dictionary<string, string> keyset = new Dictionary<string, string>();
            keyset.Add("time", timestamp);
            keyset.Add("type", info.usType.ToString());
            Hashtable backup = new Hashtable();
            backup["nid"] = info.uNID;
            backup["type"] = info.usType;
            backup[NovelHelper.TitleHashKey] = info;
            StartCoroutine(data.PostRequest(
                string.Format(NovelHostUrl, strAccount, strTimeStamp, strMD5),
                "1-1-3-" + info.uNID,
                keyset,
                (uint)NovelPostType.CheckUpdatesInTitles,
                backup)
                );
        }

        /// <summary>
        /// Request implements the specified collection text chapter data
        /// </summary>
        /// <param name="info"></param>
        /// <param name="uEpisode"></param>
        /// <param name="uChapter"></param>
        public void RequestNovelTextData(NovelTitle info, uint uEpisode, uint uChapter)
        {
            NovelData data = Singleton<AppManager>.Get().novelData;
            string strAccount = CppInfoGetter.GetCurrBoxAccount();
            string strTimeStamp = TimeStamp.GetNowTimeStamp();
            string strMD5 = Passport99.PDesc.Std_Encrypt_MD5("APP_CHANNEL_KEY" + strAccount + strTimeStamp, "UTF-8");

            Dictionary<string, string> keyset = new Dictionary<string, string>();
            keyset.Add("file", uEpisode.ToString());
            keyset.Add("chapter", uChapter.ToString());
            keyset.Add("type", info.usType.ToString());
            Hashtable backup = new Hashtable();
            backup[NovelHelper.TitleHashKey] = info;
            backup["episode"] = uEpisode;
            backup["chapter"] = uChapter;
            StartCoroutine(data.PostRequest(
                string.Format(NovelHostUrl, strAccount, strTimeStamp, strMD5),
                "1-1-4-" + info.uNID,
                keyset,
                (uint)NovelPostType.UpdateNovelContext,
                backup)
                );
        }

        /// <summary>
        /// Download the specified novel cover image; on success it is kept in the memory buffer,
        /// saved to a file and broadcast.
        /// </summary>
        /// <param name="nt"></param>
        /// <returns></returns>
        public IEnumerator GetNovelCoverImageRemote(NovelTitle nt)
        {
            // Issue web request
            WWW www = new WWW(NovelImgUrl + nt.strImgURL);
            // stallTime counts the seconds the progress has stalled; bestProgress is the
            // highest progress seen so far.
            float stallTime = 0, bestProgress = 0;
            // Wait for downloads to complete
            while (!www.isDone)
            {
                yield return new WaitForEndOfFrame();
                // An error is only acted on once progress has stalled for 10 seconds; before that
                // the download keeps waiting.
                if (string.IsNullOrEmpty(www.error) || stallTime < 10)
                {
                    LogModule.LogDebug("Cover image data received : " + www.progress * 100 + "%");
                }
                else
                {
                    LogModule.Warn(www.error);
                    www.Dispose();
                    break;
                }

                // Progress within 0.001 of the best seen counts as stalled and adds this frame's
                // time; any change resets the stall timer.
                if (Math.Abs(bestProgress - www.progress) < 0.001f)
                {
                    stallTime += UnityEngine.Time.deltaTime;
                }
                else
                {
                    stallTime = 0;
                }
                if (bestProgress < www.progress)
                {
                    bestProgress = www.progress;
                }
            }

            // Skipped when the loop broke on an error, because the request was disposed without
            // completing, and when the request completed with an error.
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                // assign texture
                Texture2D tex = www.texture;

                // File key
                string key = GetNovelKey(nt.uNID, nt.usType);
                // The texture is cached before it is written to disk and broadcast, so later
                // lookups find it without another request.
                dicNovelCoverImgData[key] = tex;

                // Store in Image png form in the file system
                byte[] imgData = tex.EncodeToPNG();
                WriteCoverImageToBinFile(nt.uNID, nt.usType, imgData);

                MessageHelper.Broadcast<Texture2D>(MessageName.NovelCoverImageReceived, tex);
                www.Dispose();
            }

        }

        /// <summary>
        /// First check in memory texture2d map for the image, if so returned directly
        /// Otherwise need to launch an asynchronous request to get the data from the network
        /// </summary>
        /// <param name="nt"></param>
        /// <returns></returns>
        public Texture2D GetNovelCoverImageTexture2D(NovelTitle nt)
        {
            // File key
            string key = GetNovelKey(nt.uNID, nt.usType);

            // Direct return
            Texture2D tex = null;
            // Returns null on the first call for a novel and starts a download; callers get the
            // texture later through the NovelCoverImageReceived broadcast.
            dicNovelCoverImgData.TryGetValue(key, out tex);

            // There is no image, issues web
            if (tex == null)
            {
                // Repeated calls before the download finishes each start another coroutine for the
                // same cover.
                StartCoroutine(GetNovelCoverImageRemote(nt));
            }

            return tex;
        }

        /// <summary>
        /// To write the binary image stream into the specified file.
        /// </summary>
        /// <param name="uNID"></param>
        /// <param name="data"></param>
        public void WriteCoverImageToBinFile(uint uNID, ushort usType, byte[] data)
        {
            // Each novel gets its own folder named "id_type", for example "15_2", holding a single
            // img.bin file.
            string filePath = _strFilePath + GetNovelKey(uNID, usType); // Path
            string fileName = filePath + "/img.bin"; // File name

            // Check the local file directory exists, create
            FileUtils.CheckTargetDirectory(_strFilePath);
            // The parent folder has to exist before the per-novel folder can be created.
            FileUtils.CheckTargetDirectory(filePath);

            // Store in Image png form in the file system
            File.WriteAllBytes(fileName, data);
        }

        /// <summary>
        /// Monitor message receiver, handle data updates need to re-explore the outline
        /// </summary>
        /// <param name="nt"></param>
        void NovelCheckUpdatesInTitlesReceiveHandler(NovelTitle nt)
        {
            LogModule.LogDebug(string.Format("Novels Update Data {0} Received!", nt.uNID + "_" + nt.usType));
            PostContentRequest(nt);
        }

        /// <summary>
        /// Msg callback succeeds in detecting the contents of the update
        /// </summary>
        /// <param name="dataList"></param>
        void ApplyChangesToTitlesDataHandler(List<ApplyNovelChangesResponseData> dataList, uint uNID, ushort usType)
        {
            LogModule.LogDebug(string.Format("Novels Update Data {0} Applied!", uNID + "_" + usType));
        }

        /// <summary>
        /// Manufacturing File Name
        /// </summary>
        /// <param name="unId"></param>
        /// <param name="usType"></param>
        /// <returns></returns>
        string GetNovelKey(uint unId, ushort usType)
        {
            // Shared by the memory cache and the file path, so both use the same "id_type" key.
            return string.Format("{0}_{1}", unId, usType);
        }

        // Store the cover image data
        Dictionary<string, Texture2D> dicNovelCoverImgData = new Dictionary<string, Texture2D>();

        // File directory
        private string _strFilePath = PahtUtils.PersistentDataPath() + "/NovelData/";


        //小说服务器Host路径
        private string m_SNovelHost = string.Empty;

        private string m_SNovelImgUrl = string.Empty;
    }
}
