/*
 * Caches a catalogue of novel titles and each title's episode and chapter lists, which it fetches
 * from a web service and stores as XML under the persistent data path. PostRequest stores a
 * response's text by request id and hands it to PostReceived. PostReceived picks a parser by that
 * id, merges the results through UpdateNovelItem or UpdateNovelContentItem, writes the cache file
 * and broadcasts the outcome. Titles and episodes are keyed by nid and type through GetNovelKey,
 * which also names each title's folder. Chapter lists load from disk on first lookup, and chapter
 * text and per-account reading progress sit in separate files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using Base;
using CppInterface;
using LitJson;
using UnityEngine;

using XMLParse;
using System.IO;
using System.Text;

namespace AppLogic.MainScene.Novel
{
    /// <summary>
    /// Holds the title catalogue and the per-title chapter lists. It requests them from the web
    /// service, caches them as XML under the persistent data path, and keeps each account's reading
    /// progress in a separate folder.
    /// </summary>
    public class NovelData
    {
        /// <summary>
        /// This is a complete file name, not a prefix. LoadLocalTitleXmlData and
        /// WriteTitleDataToFile use it as it is, and LoadLocalData appends ".json" to it, which
        /// gives Novel_title.xml.json.
        /// </summary>
        private const string filenameTitlePrefix = "Novel_title.xml";
        private const string filenameContentPrefix = "Novel_contents.xml";
        /// <summary>
        /// The placeholder is filled with GetNovelKey, so nid 105 with type 1 gives
        /// novel_progress_105_1.xml inside the account's Novel folder.
        /// </summary>
        private const string readingProgressDataFilename = "novel_progress_{0}.xml";

        /// <summary>
        /// The XML writers and readers of the cache files share the tag names below, so renaming
        /// one stops files already on disk from loading that field. Several of them also serve as
        /// JSON keys in server responses: nid, name, url, status, type, time, new, list and
        /// chapter.
        /// </summary>
        private const string rootTag = "root";
        private const string nidTag = "nid";
        private const string nameTag = "name";
        private const string imgTag = "img";
        private const string numberofwordsTag = "numberofwords";
        private const string statusTag = "status";
        private const string authorTag = "author";
        private const string typeTag = "type";
        private const string timeTag = "time";
        private const string hadDownloadTag = "haddownload";
        private const string canDownloadTag = "candownload";
        private const string showChangeTag = "showChange";
        private const string contentUpdateTimeTag = "contentupdatetime";
        private const string novel_titleTag = "novel_title";

        private const string contentIdTag = "id";
        private const string enameTag = "ename";
        private const string eIdTag = "eid";
        private const string listTag = "list";
        private const string newTag = "new";
        private const string chapterTag = "chapter";
        private const string urlTag = "url";
        private const string novel_contentTag = "novel_content";

        /// <summary>
        /// These three tags and chapter make up the per-account progress file. episodeTag and
        /// chapterTag are also the Hashtable keys that PostReceived expects for a chapter text
        /// request.
        /// </summary>
        private const string episodeTag = "episode";
        private const string progressTag = "progress";
        private const string lastOpenTimeTag = "lastopentime";

        /// <summary>
        /// This tag is written as a direct child of root, after all novel_title entries, and holds
        /// strTimestamp.
        /// </summary>
        private const string timestampTag = "timestamp";


        /// <summary>
        /// This list stays null until the first UpdateNovelItem call, and again after Clear.
        /// UpdateNovelItem appends an entry only when no held entry has the same nid and type.
        /// </summary>
        public List<NovelTitle> novelTitles;
        /// <summary>
        /// Maps a GetNovelKey string such as "105_1" to that title's episodes, and
        /// UpdateNovelContentItem keeps one episode per uFile within a list. An entry appears when
        /// a title's chapter list is parsed from the server or loaded from its cache file.
        /// </summary>
        public Dictionary<string, List<NovelContent>> dicNovelContents_nid_type = new Dictionary<string, List<NovelContent>>();

        /// <summary>
        /// Holds the raw response text per request id. PostRequest sets the slot to null before
        /// sending and fills it only on success, and PostReceived reads it back by the same id.
        /// </summary>
        private Dictionary<uint, string> dicReceivedContent = new Dictionary<uint, string>();
        /// <summary>
        /// The trailing slash lets file and folder names be appended directly, as with the
        /// Novel_title.xml path and each nid_type folder.
        /// </summary>
        private string _strFilePath = Base.PahtUtils.PersistentDataPath() + "/NovelData/";
        /// <summary>
        /// Holds the largest uTime among titles received from the server, as a string, and is saved
        /// in the title file's timestamp tag. It stays null until a server title or the cached file
        /// sets it.
        /// </summary>
        private string strTimestamp;
        /// <summary>
        /// This returns "0" instead of an empty string while no title time has been recorded.
        /// </summary>
        public string LastTitleUpdateTimestamp
        {
            get
            {
                if (!string.IsNullOrEmpty(strTimestamp))
                {
                    return strTimestamp;
                }
                return "0";
            }
        }

        //Key值
        public const string signkey = "SIGN_KEY_PLACEHOLDER";

        /// <summary>
        /// Values run from 0 (Create) to 3 (Finish). A title's status is held in usStat as a plain
        /// ushort, so a server value outside this range is kept as received.
        /// </summary>
        public enum NovelStatus
        {
            Create,
            Underway,
            Stop,
            Finish,
        }

        /// <summary>
        /// Numbering starts at the explicit 1, so Info is 2. A title's type is held in usType as a
        /// plain ushort.
        /// </summary>
        public enum NovelType
        {
            Novel = 1,
            Info,
        }

        /// <summary>
        /// NoNew is 0 and IsNew is 1.
        /// </summary>
        public enum ChapterStatus
        {
            NoNew = 0,
            IsNew,
        }
        //end


        [Obsolete("导致IOS发送HTTP时卡死，请用PostRequest()")]
        public IEnumerator PostRequestWebRequest(string strUrl, string strAction, Dictionary<string, string> pdic, uint uid, Hashtable hst = null)
        {
            // The coroutine yields once and then runs the whole HTTP exchange synchronously with
            // HttpWebRequest, blocking until the response is read. It only stores the text in
            // dicReceivedContent and, unlike PostRequest, never calls PostReceived.
            yield return 0;

            dicReceivedContent[uid] = null;

            try
            {
                var resultBuild = new StringBuilder();
                // The same UTF-8 encoding encodes the request body and decodes the response.
                var encoding = System.Text.Encoding.GetEncoding("UTF-8");

                var req = (HttpWebRequest)WebRequest.Create(strUrl);
                req.Method = "POST";
                req.Headers.Set("ACTION", strAction);
                req.ContentType = "application/json";

                // A request body is written only when pdic has entries, as a flat JSON object
                // whose values are all strings. With no entries the POST goes out without a body.
                if (pdic != null && pdic.Count > 0)
                {
                    var data = req.GetRequestStream();
                    var jdata = new JsonData();
                    foreach (KeyValuePair<string, string> entry in pdic)
                    {
                        jdata[entry.Key] = entry.Value;
                    }
                    var bytesget = encoding.GetBytes(LitJson.JsonMapper.ToJson(jdata));
                    data.Write(bytesget, 0, bytesget.Length);
                    data.Close();
                }
                long recv = 0;
                var cs = new char[1024];
                // GetResponse throws for error status codes, and the catch below handles that.
                var response = (HttpWebResponse)req.GetResponse();
                var length = response.ContentLength;
                var s = response.GetResponseStream();
                StreamReader sr = new StreamReader(s, encoding);
                int c;
                // The response is read in blocks of up to 1024 characters until recv reaches the
                // response's ContentLength. A Read that returns 0 ends the loop early.
                while (recv < length)
                {
                    c = sr.Read(cs, 0, 1024);
                    if (c == 0)
                    {
                        break;
                    }
                    resultBuild.Append(cs, 0, c);
                    recv += c;
                    // The logged percentage is recv divided by length times 100, so 512 of 2048
                    // logs 25%.
                    LogModule.LogDebug((NovelPostType)uid + " msg received : " + ((double)recv / length * 100) + "%");
                }
                sr.Close();
                s.Close();
                // The slot is filled only after the whole read completes. If any step throws, it
                // keeps the null set at the start.
                dicReceivedContent[uid] = resultBuild.ToString();
            }
            catch (System.Exception e)
            {
                // Exceptions are logged and not rethrown, so the coroutine ends normally either
                // way.
                LogModule.Warn(e.StackTrace);
            }
        }

        /// <summary>
        /// This coroutine posts pdic as a flat JSON object of string values, with an ACTION header
        /// taken from strAction, and polls the transfer once per frame. On success it stores the
        /// response text under uid, and then it calls PostReceived with uid, the success flag and
        /// hst. hst is not read here and only carries context, such as the NovelTitle, through to
        /// PostReceived.
        /// </summary>
        public IEnumerator PostRequest(string strUrl, string strAction, Dictionary<string, string> pdic, uint uid, Hashtable hst = null)
        {
            // The previous result for this request id is cleared first, so PostReceived never
            // reads stale text from an earlier request.
            dicReceivedContent[uid] = null;
            var encoding = System.Text.Encoding.GetEncoding("UTF-8");
            var headers = new Dictionary<string, string>();
            headers["Content-type"] = "application/json";
            headers["ACTION"] = strAction;
            var jdata = new JsonData();
            // pdic must not be null here, because it is enumerated without a check.
            foreach (KeyValuePair<string, string> entry in pdic)
            {
                jdata[entry.Key] = entry.Value;
            }
            var jsonDataString = LitJson.JsonMapper.ToJson(jdata);
            byte[] jsonBytes = encoding.GetBytes(jsonDataString);
            // Passing a body makes this WWW request a POST with the given headers.
            WWW www = new WWW(strUrl, jsonBytes, headers);

            float stallTime = 0;
            float bestProgress = 0;
            bool done = false;
            // stallTime adds up the seconds during which the progress has not moved. The request is
            // dropped only when there is an error and the progress has been still for at least 10
            // seconds. An error alone keeps polling until then.
            while (!www.isDone)
            {
                // Each pass of the loop waits for the end of the frame, so progress and errors are
                // checked once per frame.
                yield return new WaitForEndOfFrame();
                if (string.IsNullOrEmpty(www.error) || stallTime < 10)
                {
                    LogModule.LogDebug((NovelPostType)uid + " msg received : " + www.progress * 100 + "%");
                }
                else
                {
                    LogModule.Warn(www.error);
                    www.Dispose();
                    break;
                }
                // For example, if progress stays at 0.40 at 60 frames per second, each frame adds
                // about 0.017 seconds, so stallTime reaches 10 after roughly 600 frames. A change
                // of 0.001 or more resets it to zero.
                if (Math.Abs(bestProgress - www.progress) < 0.001F)
                {
                    stallTime += Time.deltaTime;
                }
                else
                {
                    stallTime = 0;
                }
                // bestProgress only ever rises, so the stall test compares the current progress
                // with the highest value seen so far.
                if (bestProgress < www.progress)
                {
                    bestProgress = www.progress;
                }
            }
            // After the break isDone is false, and a request that ended with an error is not
            // taken either, so done stays false and the stored result stays null for PostReceived.
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                done = true;
                dicReceivedContent[uid] = www.text;
            }
            // PostReceived runs whether or not the transfer succeeded, so each request whose uid
            // matches a case below produces exactly one broadcast.
            PostReceived(uid, done, hst);
        }

        private void PostReceived(uint uid, bool bSuccess, Hashtable hst)
        {
            // The key is present here, because PostRequest wrote it, as null or as text, before
            // calling this method.
            string result = dicReceivedContent[uid];
            // A null result gives null jdatas, and every parser below returns early on null, so
            // the cache files are left untouched after a failed transfer.
            JsonData jdatas = result == null ? null : LitJson.JsonMapper.ToObject(result);
            // uid selects how the response is handled. It is the numeric value of a NovelPostType
            // member.
            switch (uid)        //这里暂且用枚举判断返回的各种数据。尽管有些返回的项不可是其所用的枚举
            {
                // NovelTitlesJsonDataToLocalData returns nothing, so the broadcast flag here
                // reflects the transfer result alone.
                case (uint)NovelPostType.UpdateNovelTitle:
                    NovelTitlesJsonDataToLocalData(jdatas);         //这里好像是把服务器返回的数据装到数据结构中
                    MessageHelper.Broadcast(MessageName.NovelTitleReceived, bSuccess);
                    break;
                case (uint)NovelPostType.UpdateNovelContent:
                    {
                        bool bCanSet = false;
                        uint uId = 0;
                        ushort usType = 0;
                        // When hst lacks the title, uId and usType stay 0 and bCanSet stays false,
                        // so the UI receives a failure with nid 0 and type 0.
                        if (hst != null && hst.ContainsKey(NovelHelper.TitleHashKey))
                        {
                            NovelTitle nt = hst[NovelHelper.TitleHashKey] as NovelTitle;
                            uId = nt.uNID;
                            usType = nt.usType;
                            // The content update time is stamped with the current UTC timestamp
                            // before the list is parsed. If the timestamp does not parse, it
                            // becomes 0.
                            uint.TryParse(TimeStamp.GetUtcNowTimeStamp(), out nt.uContentsUpdateTime);
                            bCanSet = NovelContentJsonDataToLocalData(jdatas, uId, usType);
                        }
                        // The UI is told of success only if the transfer finished and at least one
                        // chapter list was parsed.
                        MessageHelper.Broadcast(MessageName.NovelContentReceived, bSuccess && bCanSet, uId, usType);
                    }
                    break;
                case (uint)NovelPostType.CheckUpdatesInTitles:
                    {
                        bool bHasChanges = false;
                        uint uId = 0;
                        ushort usType = 0;
                        if (hst != null && hst.Contains(NovelHelper.TitleHashKey))
                        {
                            NovelTitle nt = hst[NovelHelper.TitleHashKey] as NovelTitle;
                            // The response items are not stored. AnalyzeChangesInTitles only
                            // checks whether the response lists any items.
                            bHasChanges = AnalyzeChangesInTitles(jdatas, nt);

                            uId = nt.uNID;
                            usType = nt.usType;
                        }
                        // Only failure is broadcast here. On success AnalyzeChangesInTitles has
                        // already broadcast NovelCheckUpdatesInTitlesReceived.
                        if (!bHasChanges)
                        {
                            MessageHelper.Broadcast(MessageName.NovelContentReceived, false, uId, usType);
                        }
                    }
                    break;
                case (uint)NovelPostType.UpdateNovelContext:
                    {
                        bool bApplied = false;
                        uint uId = 0;
                        ushort usType = 0;
                        if (hst != null && hst.ContainsKey(NovelHelper.TitleHashKey))
                        {
                            NovelTitle nt = hst[NovelHelper.TitleHashKey] as NovelTitle;
                            uId = nt.uNID;
                            usType = nt.usType;
                            // If either entry does not parse, TryParse leaves it at 0, and
                            // ApplyNovelChapterDataChange then looks for episode 0 or chapter 0.
                            uint uEpisode = 0, uChapter = 0;
                            // For this request type, hst must also hold the episode and chapter
                            // entries, under the same tag names used in the progress file.
                            uint.TryParse(hst[episodeTag].ToString(), out uEpisode);
                            uint.TryParse(hst[chapterTag].ToString(), out uChapter);

                            bApplied = ApplyNovelChapterDataChange(jdatas, nt, uEpisode, uChapter);
                        }
                        // A transfer that succeeded but saved no text is still reported as a
                        // failure.
                        MessageHelper.Broadcast(MessageName.NovelTextRecive, bSuccess && bApplied, uId, usType);
                    }
                    break;
            }
        }


        //解析从服务器获得的数据
        private void NovelTitlesJsonDataToLocalData(JsonData data)      //从受到的数据中整理title，并存入lo
        {
            // The expected response is an object with an optional numeric code and a datas array
            // of title objects. A missing code counts as success.
            if (data == null)
            {
                return;
            }
            if (data.IsObject)
            {
                if (data.Keys.Contains("code"))
                {
                    int code = -1;
                    // If code is present but not a number, TryParse sets it to 0, so the response
                    // is accepted.
                    int.TryParse(data["code"].ToString(), out code);
                    if (code != 0)
                    {
                        LogModule.Warn("ReqTitle Returen code:{0}, msg:{1}", code, data["msg"] != null ? data["msg"].ToString() : "msg is null");
                        return;
                    }
                }
                if (data.Keys.Contains("datas"))
                {
                    JsonData datasJdata = data["datas"];
                    // An empty or missing datas array merges nothing and leaves the title file as
                    // it was.
                    if (datasJdata != null && datasJdata.IsArray && datasJdata.Count > 0)
                    {
                        for (int i = 0; i < datasJdata.Count; i++)
                        {
                            // The server's url, count and auth keys fill strImgURL, uNumberOfWords
                            // and strAuthor, while the XML cache stores the same fields under img,
                            // numberofwords and author.
                            NovelTitle nt = new NovelTitle();
                            JsonData jd = datasJdata[i];
                            if (jd.Keys.Contains(nidTag))
                            {
                                uint.TryParse(jd[nidTag].ToString(), out nt.uNID);
                            }
                            if (jd.Keys.Contains(nameTag))
                            {
                                nt.strName = jd[nameTag].ToString();
                            }
                            if (jd.Keys.Contains(urlTag))
                            {
                                nt.strImgURL = jd[urlTag].ToString();
                            }
                            if (jd.Keys.Contains("count"))
                            {
                                uint.TryParse(jd["count"].ToString(), out nt.uNumberOfWords);
                            }
                            if (jd.Keys.Contains(statusTag))
                            {
                                ushort.TryParse(jd[statusTag].ToString(), out nt.usStat);
                            }
                            if (jd.Keys.Contains("auth"))
                            {
                                nt.strAuthor = jd["auth"].ToString();
                            }
                            if (jd.Keys.Contains(typeTag))
                            {
                                ushort.TryParse(jd[typeTag].ToString(), out nt.usType);
                            }
                            if (jd.Keys.Contains(timeTag))
                            {
                                uint.TryParse(jd[timeTag].ToString(), out nt.uTime);
                            }
                            if (jd.Keys.Contains(newTag))
                            {
                                ushort.TryParse(jd[newTag].ToString(), out nt.usNew);
                            }
                            // Every title that arrives from the server is marked downloadable and
                            // flagged to show changes, whatever the cached copy held.
                            nt.bCanDownLoad = true;
                            nt.bShowChangeFlag = true;
                            
                            UpdateNovelItem(nt);

                            // strTimestamp keeps the largest uTime seen so far. If strTimestamp is
                            // empty or not a number, TryParse yields 0, so the first title always
                            // sets it. For example, titles with times 1500, 1800 and 1600 leave
                            // "1800".
                            uint uTimeStamp = 0;
                            uint.TryParse(strTimestamp, out uTimeStamp);
                            if (uTimeStamp < nt.uTime)
                            {
                                strTimestamp = nt.uTime.ToString();
                            }
                        }
                        //写入文件
                        WriteTitleDataToFile();
                    }
                }
            }
        }

        /// <summary>
        /// Parses a chapter-list response for the title identified by nid and type, merges each
        /// episode into dicNovelContents_nid_type and writes the title's Novel_contents.xml. Each
        /// datas item is an episode with file_name, file and a list of chapter objects.
        /// </summary>
        private bool NovelContentJsonDataToLocalData(JsonData data, uint nid, ushort type)
        {
            bool bSuccess = false;
            if (data == null)
            {
                return bSuccess;
            }
            if (data.IsObject)
            {
                if (data.Keys.Contains("code"))
                {
                    int code = -1;
                    int.TryParse(data["code"].ToString(), out code);
                    // A non-zero code returns false before anything is merged or written. A code
                    // that does not parse becomes 0 and is accepted.
                    if (code != 0)
                    {
                        return bSuccess;
                    }
                }
                //虽然这个data是数组，还是得放到 if (data.IsObject) 这个分支里，因为JSON数据集合库的接口就是这样设计的
                if (data.Keys.Contains("datas"))
                {
                    JsonData datasJdata = data["datas"];
                    if (datasJdata != null && datasJdata.IsArray && datasJdata.Count > 0)
                    {
                        for (int i = 0; i < datasJdata.Count; i++)
                        {
                            NovelContent nc = new NovelContent();
                            JsonData jd = datasJdata[i];
                            if (jd.Keys.Contains("file_name"))
                            {
                                nc.strFile_name = jd["file_name"].ToString();
                            }
                            if (jd.Keys.Contains("file"))
                            {
                                // A missing or unparsable file leaves uFile at 0.
                                // UpdateNovelContentItem then merges every such episode into the
                                // same uFile 0 entry, and the later episode replaces the earlier
                                // one's chapters.
                                uint.TryParse(jd["file"].ToString(), out nc.uFile);
                            }
                            if (jd.Keys.Contains(listTag))
                            {
                                JsonData listJd = jd[listTag];
                                if (listJd != null && listJd.IsArray && listJd.Count > 0)
                                {
                                    // The result counts as success if any episode has a non-empty
                                    // chapter list. Episodes without one are still stored and
                                    // written.
                                    bSuccess = true;
                                    for (int j = 0; j < listJd.Count; j++)
                                    {
                                        JsonData item = listJd[j];
                                        NovelContentChapterListUnit chapList = new NovelContentChapterListUnit();
                                        // Every chapter records the episode it belongs to, so a
                                        // chapter can be traced back to its NovelContent.
                                        chapList.uEId = nc.uFile;
                                        if (item.Keys.Contains(nameTag))
                                        {
                                            chapList.strName = item[nameTag].ToString();
                                        }
                                        if (item.Keys.Contains(newTag))
                                        {
                                            ushort.TryParse(item[newTag].ToString(), out chapList.usNew);
                                        }

                                        if (item.Keys.Contains(chapterTag))
                                        {
                                            uint.TryParse(item[chapterTag].ToString(), out chapList.uChapter);
                                        }
                                        // The chapter file name is built from the episode file id
                                        // and the chapter number, so file 12 with chapter 3 gives
                                        // "12_3.txt". It is relative to the title's folder (see
                                        // GetNovelTextUrl).
                                        chapList.strUrl = string.Format("{0}_{1}.txt", nc.uFile, chapList.uChapter);

                                        // lists starts as null and is created only when the first
                                        // chapter arrives, so an episode whose list is missing or
                                        // empty keeps lists null.
                                        if (nc.lists == null)
                                        {
                                            nc.lists = new List<NovelContentChapterListUnit>();
                                        }
                                        nc.lists.Add(chapList);
                                    }
                                }
                            }
                            // Episodes are merged by uFile into the list for this nid and type.
                            // All of them are then saved together below, once.
                            UpdateNovelContentItem(nc, nid, type);
                        }
                        // The file is written whenever datas was a non-empty array, even if no
                        // episode had any chapters and the method returns false.
                        WriteContentDataToFile(nid, type);
                    }
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// A response counts as reporting changes when code is absent or 0 and datas is a non-empty
        /// array, and the items themselves are not read. bCanDownLoad is changed only in memory
        /// here, because no title file is written.
        /// </summary>
        private bool AnalyzeChangesInTitles(JsonData data, NovelTitle ntinfo)
        {
            if (data == null)
            {
                return false;
            }
            if (data.IsObject)
            {
                if (data.Keys.Contains("code"))
                {
                    int code = -1;
                    int.TryParse(data["code"].ToString(), out code);
                    if (code != 0)
                    {
                        return false;
                    }
                }
                if (data.Keys.Contains("datas"))
                {
                    JsonData datasJdata = data["datas"];
                    if (datasJdata != null && datasJdata.IsArray && datasJdata.Count > 0)
                    {
                        ntinfo.bCanDownLoad = true;
                        // The title is marked downloadable and then announced only when the server
                        // returns at least one item.
                        MessageHelper.Broadcast(MessageName.NovelCheckUpdatesInTitlesReceived, ntinfo);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Saves a single chapter's text response as a file for the given episode and chapter of
        /// ntinfo's title. Returns true only when the text was written to disk.
        /// </summary>
        private bool ApplyNovelChapterDataChange(JsonData data, NovelTitle ntinfo, uint uEpisode, uint uChapter)
        {
            if (data == null)
            {
                return false;
            }
            bool bApply = false;
            if (data.IsObject)
            {
                if (data.Keys.Contains("code"))
                {
                    int code = -1;
                    int.TryParse(data["code"].ToString(), out code);
                    if (code != 0)
                    {
                        return false;
                    }
                }
                if (data.Keys.Contains("datas"))
                {
                    JsonData datasJdata = data["datas"];
                    // Here "datas" is read as an object with keys, not as an array as in the other
                    // responses.
                    if (datasJdata != null && datasJdata.Count > 0)
                    {
                        ApplyNovelChangesResponseData an = new ApplyNovelChangesResponseData();
                        if (datasJdata.Keys.Contains("title"))
                        {
                            an.strTitle = datasJdata["title"].ToString();
                        }
                        if (datasJdata.Keys.Contains("content"))
                        {
                            an.strText = datasJdata["content"].ToString();
                            // Paragraph markup becomes plain text. Each <p> turns into two
                            // ideographic spaces as an indent and each </p> into a newline, so
                            // "<p>A</p><p>B</p>" becomes two indented lines, each ending in a
                            // newline.
                            an.strText = an.strText.Replace("<p>","　　");
                            an.strText = an.strText.Replace("</p>", "\n");
                            // Text that did not open with a <p> tag gets the same indent on its
                            // first line, so the first line is indented either way.
                            if (!an.strText.StartsWith("　　"))
                            {
                                an.strText = "　　" + an.strText;
                            }
                        }
                        if (datasJdata.Keys.Contains("utime"))
                        {
                            uint.TryParse(datasJdata["utime"].ToString(), out an.uTime);
                        }
                        if (datasJdata.Keys.Contains("num"))
                        {
                            uint.TryParse(datasJdata["num"].ToString(), out an.uNum);
                        }
                        if (datasJdata.Keys.Contains(typeTag))
                        {
                            ushort.TryParse(datasJdata[typeTag].ToString(), out an.usType);
                        }

                        // The chapter text is saved only when the episode and chapter are already
                        // in the cached list, because the file name comes from that entry's
                        // strUrl. Otherwise nothing is written and the result is false.
                        List<NovelContent> nclist = GetContentsByNIDandType(ntinfo.uNID, ntinfo.usType);
                        if (nclist != null)
                        {
                            // The episode is found by uFile and the chapter by uChapter, the same
                            // numbers passed in through hst.
                            NovelContent nc = nclist.Find((ncitem) => { return ncitem.uFile.Equals(uEpisode); });
                            if (nc != null && nc.lists != null)
                            {
                                int index = nc.lists.FindIndex((item) => { return item.uChapter.Equals(uChapter); });
                                if (index >= 0)
                                {
                                    SaveNovelContextToFile(ntinfo.uNID, ntinfo.usType, uEpisode, uChapter, an.strText, nc.lists[index].strUrl);

                                    bApply = true;
                                }
                            }
                        }
                    }
                }
            }
            return bApply;
        }




        //添加小说信息
        public void UpdateNovelItem(NovelTitle info)
        {
            // Merges one title into novelTitles by nid and type. A new pair is appended as the
            // given object, and a known pair updates the held object from it. A null info is
            // ignored.
            if (info == null)
            {
                return;
            }
            if (novelTitles == null)
            {
                novelTitles = new List<NovelTitle>();
            }

            // A title is identified by the pair of nid and type. The same nid with a different
            // type is a separate entry.
            int index = novelTitles.FindIndex((item) => { return item.uNID.Equals(info.uNID) && item.usType.Equals(info.usType); });
            if (index >= 0)
            {
                // Keep the device-only fields (last open date, downloaded flag and content update
                // time) from the entry already held, because the server response never carries
                // them. Without these three lines a title refresh would wipe them.
                info.lLastOpenDate = novelTitles[index].lLastOpenDate;      
                info.bHadDownLoad = novelTitles[index].bHadDownLoad;        
                info.uContentsUpdateTime = novelTitles[index].uContentsUpdateTime;    
                // The existing object is updated in place rather than replaced, so any other
                // holder of that NovelTitle reference sees the new values.
                var nt = novelTitles[index];
                nt.usType = info.usType;
                nt.bCanDownLoad = info.bCanDownLoad;
                nt.bShowChangeFlag = info.bShowChangeFlag;
                nt.strAuthor = info.strAuthor;
                nt.strImgURL = info.strImgURL;
                nt.strName = info.strName;
                nt.uContentsUpdateTime = info.uContentsUpdateTime;
                nt.uNID = info.uNID;
                nt.uNumberOfWords = info.uNumberOfWords;
                nt.uTime = info.uTime;
                nt.usNew = info.usNew;
                nt.usStat = info.usStat;
            }
            else
            {
                // A new title is added by reference, so later changes to info also change the held
                // entry.
                novelTitles.Add(info);
            }

        }

        //添加目录信息
        public List<NovelContent> GetContentsByNIDandType(uint uNID, ushort usType)
        {
            // The held list object itself is returned, not a copy, so a caller's changes to it
            // show up in the cache and in the next WriteContentDataToFile.
            List<NovelContent> nclist = null;
            // After Clear() the dictionary is null, and this method then returns null without
            // loading from disk.
            if (dicNovelContents_nid_type != null)
            {
                dicNovelContents_nid_type.TryGetValue(GetNovelKey(uNID, usType), out nclist);
                // Each title's chapter list is loaded from disk on first access and cached in the
                // dictionary after that.
                if (nclist == null)  //没有读取过本地目录数据，则读取添加
                {
                    // When no cache file exists, nothing is added and the method returns null, and
                    // the next call checks the disk again.
                    LoadLocalContentXMLData(uNID, usType);
                    dicNovelContents_nid_type.TryGetValue(GetNovelKey(uNID, usType), out nclist);
                }
            }
            return nclist;
        }

        /// <summary>
        /// Only checks that the chapter-list file is on disk. It neither loads the file nor looks
        /// at the in-memory dictionary.
        /// </summary>
        public bool CheckContentsExistByNIDandType(uint uNID, ushort usType)
        {
            // This must match the file name used in LoadLocalContentXMLData and
            // WriteContentDataToFile.
            string strFilePath = _strFilePath + GetNovelKey(uNID, usType) + "/Novel_contents.xml";
            return FileUtils.IsFileExist(strFilePath);
        }

        /// <summary>
        /// Merges one episode into the list for nid and type, and creates the list on first use. A
        /// null info is ignored.
        /// </summary>
        public void UpdateNovelContentItem(NovelContent info, uint uNID, ushort usType)
        {
            if (info == null)
            {
                return;
            }
            // The dictionary is recreated here if Clear() set it to null.
            if (dicNovelContents_nid_type == null)
            {
                dicNovelContents_nid_type = new Dictionary<string, List<NovelContent>>();
            }

            List<NovelContent> nclist = null;
            string key = GetNovelKey(uNID, usType);
            dicNovelContents_nid_type.TryGetValue(key, out nclist);
            if (nclist == null)
            {
                nclist = new List<NovelContent>();
                nclist.Add(info);
                // The new list starts with info itself, so later changes to info show up in the
                // cache.
                dicNovelContents_nid_type[key] = nclist;
            }
            else
            {
                // Within one title, episodes are matched by uFile. A match takes the new chapter
                // list as a whole instead of merging chapter by chapter.
                int index = nclist.FindIndex((item) => { return item.uFile.Equals(info.uFile); });
                if (index >= 0)
                {
                    NovelContent nc = nclist[index];
                    // nc.lists now refers to info's list object, so both hold the same chapters,
                    // and a null list in info clears the held one.
                    nc.lists = info.lists;
                    nc.strFile_name = info.strFile_name;
                    nc.uFile = info.uFile;
                }
                else
                {
                    nclist.Add(info);
                }
            }
        }

        //加载本地缓存数据
        public void LoadLocalContentXMLData(uint uNID, ushort usType)         
        {
            // Only the base folder is created here. The title folder is created when its file is
            // written.
            FileUtils.CheckTargetDirectory(_strFilePath);
            string strFilePath = _strFilePath + GetNovelKey(uNID, usType) + "/Novel_contents.xml";
            // A missing file leaves the dictionary unchanged.
            if (FileUtils.IsFileExist(strFilePath))
            {
                //用流读取要用文件读取流
                FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader sr = new StreamReader(fs);
                string text = sr.ReadToEnd();
                sr.Close();
                fs.Close();

                XMLTag tag = XML.parseAsXML(text);
                // The root name is compared without regard to case, and a file with any other root
                // is ignored.
                if (string.Equals(tag.name, rootTag, StringComparison.OrdinalIgnoreCase))
                {
                    // Each novel_content child becomes one episode merged through
                    // UpdateNovelContentItem, so an episode already held with the same uFile has
                    // its chapter list replaced by the file's list.
                    List<XMLTag> SubTags = tag.allInside(novel_contentTag);
                    //依次解析novels目录中的一一小说
                    if (SubTags.Count > 0)
                    {
                        for (int i = 0; i < SubTags.Count; i++)
                        {
                            XMLTag subtag = SubTags[i];
                            NovelContent nc = new NovelContent();

                            XMLTag namex = subtag.inside(enameTag);
                            if (namex != null)
                            {
                                nc.strFile_name = namex.content;
                            }
                            XMLTag ecodex = subtag.inside(eIdTag);
                            if (ecodex != null)
                            {
                                uint.TryParse(ecodex.content, out nc.uFile);
                            }
                            // Unlike the server parser, this gives every episode loaded from file
                            // a list, which is empty if the file had no list entries.
                            if (nc.lists == null)
                            {
                                nc.lists = new List<NovelContentChapterListUnit>();
                            }
                            List<XMLTag> l = subtag.allInside(listTag);
                            if (l != null && l.Count > 0)
                            {
                                for (int j = 0; j < l.Count; j++)
                                {
                                    XMLTag ll = l[j];

                                    NovelContentChapterListUnit nccl = new NovelContentChapterListUnit();
                                    nccl.uEId = nc.uFile;
                                    XMLTag namexl = ll.inside(nameTag);
                                    if (namexl != null)
                                    {
                                        nccl.strName = namexl.content;
                                    }
                                    XMLTag cxl = ll.inside(newTag);
                                    if (cxl != null)
                                    {
                                        ushort.TryParse(cxl.content, out nccl.usNew);
                                    }
                                    XMLTag scxl = ll.inside(chapterTag);
                                    if (scxl != null)
                                    {
                                        uint.TryParse(scxl.content, out nccl.uChapter);
                                    }
                                    // The chapter file name is taken from the file as stored, not
                                    // rebuilt from uFile and uChapter.
                                    XMLTag urlx = ll.inside(urlTag);
                                    if (urlx != null)
                                    {
                                        nccl.strUrl = urlx.content;
                                    }

                                    nc.lists.Add(nccl);
                                }
                            }
                            UpdateNovelContentItem(nc, uNID, usType);
                        }
                    }
                }
            }
        }

        //加载小说章节的纯文字
        public string LoadLocalContentText(uint uId, ushort usType, string strRelativeUrl)
        {
            // Returns an empty string when the chapter file is missing, the same as for an empty
            // file, so callers cannot tell the two apart by the result.
            string strData = string.Empty;
            // The path comes from GetNovelTextUrl, which matches where SaveNovelContextToFile
            // writes.
            string strTxtUrl = GetNovelTextUrl(uId, usType, strRelativeUrl);
            if (FileUtils.IsFileExist(strTxtUrl))
            {
                //用流读取要用文件读取流
                FileStream fs = new FileStream(strTxtUrl, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader sr = new StreamReader(fs);
                StringBuilder recievedContext = new StringBuilder();

                // The file is read one character at a time until Read returns -1 at the end of the
                // stream.
                int nRead = sr.Read();
                while (nRead != -1)
                {
                    // Convert.ToChar turns each code unit returned by Read back into a char. The
                    // StreamReader decodes the file as UTF-8 unless a byte order mark says
                    // otherwise.
                    recievedContext.Append(System.Convert.ToChar(nRead));
                    nRead = sr.Read();
                }
                sr.Close();
                fs.Close();
                strData = recievedContext.ToString();
            }
            return strData;
        }

        //加载本地缓存数据
        public void LoadLocalData()
        {
            FileUtils.CheckTargetDirectory(_strFilePath);
            // This reads Novel_title.xml.json, a different file from the XML title cache that
            // LoadLocalTitleXmlData reads.
            string strFilePath = _strFilePath + filenameTitlePrefix + ".json";
            if (FileUtils.IsFileExist(strFilePath))
            {
                ////用流读取要用文件读取流
                FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader sr = new StreamReader(fs);
                StringBuilder recievedContext = new StringBuilder();

                int nRead = sr.Read();
                while (nRead != -1)
                {
                    recievedContext.Append(System.Convert.ToChar(nRead));
                    nRead = sr.Read();
                }
                sr.Close();
                fs.Close();

                string strret = recievedContext.ToString();
                JsonData jsonObject = JsonMapper.ToObject(strret);

                if (jsonObject.IsArray)
                {
                    for (int i = 0; i < jsonObject.Count; i++)
                    {
                    }
                }
            }
        }

        //加载本地缓存标题数据
        public void LoadLocalTitleXmlData()
        {
            // Rebuilds novelTitles from the cached Novel_title.xml. Only the base folder is
            // ensured, and a missing file leaves the titles as they are.
            FileUtils.CheckTargetDirectory(_strFilePath);
            string strFilePath = _strFilePath + filenameTitlePrefix;
            if (FileUtils.IsFileExist(strFilePath))
            {
                //用流读取要用文件读取流
                FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader sr = new StreamReader(fs);
                StringBuilder recievedContext = new StringBuilder();

                int nRead = sr.Read();
                while (nRead != -1)
                {
                    recievedContext.Append(System.Convert.ToChar(nRead));
                    nRead = sr.Read();
                }
                sr.Close();
                fs.Close();

                string strret = recievedContext.ToString();
                XMLTag tag = XML.parseAsXML(strret);
                // Titles are read only when the root tag matches, ignoring case, and the timestamp
                // below is read under the same check.
                if (string.Equals(tag.name, rootTag, StringComparison.OrdinalIgnoreCase))
                {
                    List<XMLTag> SubTags = tag.allInside(novel_titleTag);
                    //依次解析novels目录中的一一小说
                    if (SubTags.Count > 0)
                    {
                        for (int i = 0; i < SubTags.Count; i++)
                        {
                            NovelTitle nt = new NovelTitle();
                            XMLTag subtag = SubTags[i];
                            XMLTag idx = subtag.inside(nidTag);
                            if (idx != null)
                            {
                                uint.TryParse(idx.content, out nt.uNID);
                            }

                            XMLTag namex = subtag.inside(nameTag);
                            if (namex != null)
                            {
                                nt.strName = namex.content;
                            }
                            XMLTag urlx = subtag.inside(imgTag);
                            if (urlx != null)
                            {
                                nt.strImgURL = urlx.content;
                            }
                            XMLTag numx = subtag.inside(numberofwordsTag);
                            if (numx != null)
                            {
                                uint.TryParse(numx.content, out nt.uNumberOfWords);
                            }
                            XMLTag statx = subtag.inside(statusTag);
                            if (statx != null)
                            {
                                ushort.TryParse(statx.content, out nt.usStat);
                            }
                            XMLTag authx = subtag.inside(authorTag);
                            if (authx != null)
                            {
                                nt.strAuthor = authx.content;
                            }
                            XMLTag typex = subtag.inside(typeTag);
                            if (typex != null)
                            {
                                ushort.TryParse(typex.content, out nt.usType);
                            }
                            XMLTag timex = subtag.inside(timeTag);
                            if (timex != null)
                            {
                                uint.TryParse(timex.content, out nt.uTime);
                            }
                            XMLTag newx = subtag.inside(newTag);
                            if (newx != null)
                            {
                                ushort.TryParse(newx.content, out nt.usNew);
                            }
                            XMLTag hadx = subtag.inside(hadDownloadTag);
                            if (hadx != null)
                            {
                                // bool.TryParse accepts True or False in any case, which is what
                                // WriteTitleDataToFile writes through bool.ToString. Anything else
                                // gives false.
                                bool.TryParse(hadx.content, out nt.bHadDownLoad);
                            }

                            XMLTag ucx = subtag.inside(contentUpdateTimeTag);
                            if (ucx != null)
                            {
                                uint.TryParse(ucx.content, out nt.uContentsUpdateTime);
                            }
                            XMLTag canx = subtag.inside(canDownloadTag);
                            if (canx != null)
                            {
                                bool.TryParse(canx.content, out nt.bCanDownLoad);
                            }
                            XMLTag chax = subtag.inside(showChangeTag);
                            if (chax != null)
                            {
                                bool.TryParse(chax.content, out nt.bShowChangeFlag);
                            }

                            // For a title already in memory, the merge keeps the held
                            // lLastOpenDate, bHadDownLoad and uContentsUpdateTime instead of the
                            // values just read. The file's values for those fields take effect
                            // only for titles not loaded yet.
                            UpdateNovelItem(nt);

                        }
                    }
                    // The timestamp is read after the titles are loaded, so the value from the
                    // file replaces anything built up while merging.
                    XMLTag tstag = tag.inside(timestampTag);
                    if (tstag != null)
                    {
                        strTimestamp = tstag.content;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the progress file of every title from disk on each call, then sorts the list in
        /// place.
        /// </summary>
        public void SortNovelTitle()
        {
            // With no titles held there is nothing to sort, and no progress file is read.
            if (novelTitles == null)
            {
                return;
            }

            // Each title's last open date is refreshed from the progress file of the current
            // account. A title without a progress file gets 0, which means never opened.
            foreach (var item in novelTitles)       //加本地进度的信息比较
            {
                if (item != null)
                {
                    // This replaces any lLastOpenDate set earlier, for example through
                    // UpdateNovelItem, with the value from disk.
                    var pgdata = LoadProgressData(item.uNID, item.usType);
                    if (pgdata != null)
                    {
                        item.lLastOpenDate = pgdata.lLastOpenDate;
                    }
                    else
                    {
                        item.lLastOpenDate = 0;
                    }
                }
            }
            // Titles opened more recently come first. Among titles never opened, downloaded ones
            // come before the rest, and then higher nid comes first. Titles with the same non-zero
            // open date compare as equal.
            novelTitles.Sort((left, right) =>       //进度大的，为新下载的在上面。不再按图鉴编号排序
            {
                if (left.lLastOpenDate > right.lLastOpenDate)
                {
                    return -1;
                }
                else if (left.lLastOpenDate < right.lLastOpenDate)
                {
                    return 1;
                }
                else
                {
                    if (left.lLastOpenDate == 0 && right.lLastOpenDate == 0)
                    {
                        if (left.bHadDownLoad && !right.bHadDownLoad)
                        {
                            return -1;
                        }
                        else if (!left.bHadDownLoad && right.bHadDownLoad)
                        {
                            return 1;
                        }
                        else
                        {
                            if (left.uNID > right.uNID)
                            {
                                return -1;
                            }
                            else if (left.uNID == right.uNID)
                            {
                                return 0;
                            }
                            else
                            {
                                return 1;
                            }
                        }
                    }
                }
                return 0;
            });

        }

        public NovelTitle GetNovelTitle(uint uID, ushort usType)
        {
            // A linear search returns the first title with this nid and type, or null when none
            // matches or the list is null. Unlike GetContentsByNIDandType, it loads nothing from
            // disk.
            if (novelTitles != null)
            {
                foreach (NovelTitle si in novelTitles)
                {
                    if (si.usType == usType && si.uNID == uID)
                    {
                        return si;
                    }
                }
            }
            return null;
        }

        public void WriteTitleDataToFile()
        {
            // Serialises every held title with all its fields under one root and overwrites
            // Novel_title.xml. Booleans are written through bool.ToString as True or False, which
            // LoadLocalTitleXmlData reads back.
            string strFilePath = _strFilePath + filenameTitlePrefix;
            FileUtils.CheckTargetDirectory(_strFilePath);

            XMLTag allTag = new XMLTag(rootTag);
            if (novelTitles != null)
            {
                for (int i = 0; i < novelTitles.Count; i++)
                {
                    NovelTitle nt = novelTitles[i];
                    XMLTag atg = new XMLTag(novel_titleTag);
                    allTag.insert(atg);
                    XMLTag nidTag1 = new XMLTag(nidTag, nt.uNID.ToString());
                    atg.insert(nidTag1);
                    XMLTag nameTag1 = new XMLTag(nameTag, nt.strName);
                    atg.insert(nameTag1);
                    // The image address is written under img, although the server sends it as url,
                    // and LoadLocalTitleXmlData reads img.
                    XMLTag imgTag1 = new XMLTag(imgTag, nt.strImgURL);
                    atg.insert(imgTag1);
                    XMLTag numberofwordsTag1 = new XMLTag(numberofwordsTag, nt.uNumberOfWords.ToString());
                    atg.insert(numberofwordsTag1);
                    XMLTag statusTag1 = new XMLTag(statusTag, nt.usStat.ToString());
                    atg.insert(statusTag1);
                    XMLTag authorTag1 = new XMLTag(authorTag, nt.strAuthor);
                    atg.insert(authorTag1);
                    XMLTag typeTag1 = new XMLTag(typeTag, nt.usType.ToString());
                    atg.insert(typeTag1);
                    XMLTag timeTag1 = new XMLTag(timeTag, nt.uTime.ToString());
                    atg.insert(timeTag1);
                    XMLTag newTag1 = new XMLTag(newTag, nt.usNew.ToString());
                    atg.insert(newTag1);
                    XMLTag hadDownloadTag1 = new XMLTag(hadDownloadTag, nt.bHadDownLoad.ToString());
                    atg.insert(hadDownloadTag1);
                    XMLTag cuTag = new XMLTag(contentUpdateTimeTag, nt.uContentsUpdateTime.ToString());
                    atg.insert(cuTag);
                    XMLTag cddTag = new XMLTag(canDownloadTag, nt.bCanDownLoad.ToString());
                    atg.insert(cddTag);
                    XMLTag scTag = new XMLTag(showChangeTag, nt.bShowChangeFlag.ToString());
                    atg.insert(scTag);
                }
                // The timestamp goes last, inside root. Nothing is written when novelTitles is
                // null, so the existing file is left as it is.
                XMLTag tsTag = new XMLTag(timestampTag, strTimestamp);
                allTag.insert(tsTag);
                FileUtils.WriteStringToFile(strFilePath, allTag.ToString());
            }
        }

        /// <summary>
        /// The cached chapter list of one title is written to
        /// &lt;base&gt;/NovelData/&lt;nid&gt;_&lt;type&gt;/Novel_contents.xml.
        /// </summary>
        public void WriteContentDataToFile(uint uNID, ushort usType)
        {
            string keyStr = GetNovelKey(uNID, usType);
            string strDirPath = _strFilePath + keyStr;
            string strFilePath = strDirPath + "/Novel_contents.xml";


            List<NovelContent> nclist = null;

            // The file is written only when this title has a list in memory. The whole list is
            // written each time.
            if (dicNovelContents_nid_type != null)
            {
                XMLTag allTag = new XMLTag(rootTag);
                dicNovelContents_nid_type.TryGetValue(keyStr, out nclist);

                if (nclist != null)
                {
                    for (int i = 0; i < nclist.Count; i++)
                    {
                        NovelContent nccitem = nclist[i];

                        XMLTag subTag = new XMLTag(novel_contentTag);
                        allTag.insert(subTag);

                        XMLTag ecodeTagv = new XMLTag(eIdTag, nccitem.uFile.ToString());
                        subTag.insert(ecodeTagv);
                        XMLTag enameTagv = new XMLTag(enameTag, nccitem.strFile_name);
                        subTag.insert(enameTagv);

                        // An episode without chapters is written with only eid and ename, and
                        // loading it back gives an empty chapter list rather than a null one.
                        if (nccitem.lists != null && nccitem.lists.Count > 0)
                        {
                            for (int j = 0; j < nccitem.lists.Count; j++)
                            {
                                XMLTag allListTag = new XMLTag(listTag);
                                subTag.insert(allListTag);

                                NovelContentChapterListUnit ncclitem = nccitem.lists[j];

                                // The stored url is the relative chapter file name, such as
                                // 12_3.txt, which LoadLocalContentXMLData reads back unchanged.
                                XMLTag nameTagL = new XMLTag(nameTag, ncclitem.strName);
                                allListTag.insert(nameTagL);
                                XMLTag chapterTagL = new XMLTag(chapterTag, ncclitem.uChapter.ToString());
                                allListTag.insert(chapterTagL);
                                XMLTag newTagL = new XMLTag(newTag, ncclitem.usNew.ToString());
                                allListTag.insert(newTagL);
                                XMLTag urlTagL = new XMLTag(urlTag, ncclitem.strUrl);
                                allListTag.insert(urlTagL);
                            }
                        }
                    }
                    // Both the base folder and the title folder are created before writing,
                    // because the file sits one level below the base path.
                    FileUtils.CheckTargetDirectory(_strFilePath);
                    FileUtils.CheckTargetDirectory(strDirPath);
                    FileUtils.WriteStringToFile(strFilePath, allTag.ToString());
                }
            }
        }

        //小说阅读进度文件相关
        public NovelProgressData LoadProgressData(uint uNID, ushort usType)
        {
            string strBoxAccount = CppInfoGetter.GetCurrBoxAccount();
            // Progress files are stored per account, under that account's own folder, so each
            // player on the device has a separate reading position.
            string strDirPath = PahtUtils.PersistentDataPath() + "/" + strBoxAccount + "/Novel";
            FileUtils.CheckTargetDirectory(strDirPath);
            // For nid 105 and type 1 this is the account's Novel folder plus
            // novel_progress_105_1.xml.
            string strFilePath = strDirPath + "/" + string.Format(readingProgressDataFilename, GetNovelKey(uNID, usType));
            NovelProgressData npd = null;
            // With no file the method returns null, which SortNovelTitle treats as a title never
            // opened.
            if (FileUtils.IsFileExist(strFilePath))
            {
                //用流读取要用文件读取流
                FileStream fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader sr = new StreamReader(fs);
                StringBuilder recievedContext = new StringBuilder();

                int nRead = sr.Read();
                while (nRead != -1)
                {
                    recievedContext.Append(System.Convert.ToChar(nRead));
                    nRead = sr.Read();
                }
                sr.Close();
                fs.Close();

                string strret = recievedContext.ToString();
                // A progress object is returned whenever the file exists, even if its root tag
                // does not match. Fields that are missing stay 0.
                npd = new NovelProgressData();

                XMLTag tag = XML.parseAsXML(strret);
                if (string.Equals(tag.name, rootTag, StringComparison.OrdinalIgnoreCase))
                {
                    XMLTag episodetag = tag.inside(episodeTag);
                    if (episodetag != null)
                    {
                        uint.TryParse(episodetag.content, out npd.uEpisode);
                    }
                    XMLTag chaptertag = tag.inside(chapterTag);
                    if (chaptertag != null)
                    {
                        uint.TryParse(chaptertag.content, out npd.uChapter);
                    }
                    XMLTag progresstag = tag.inside(progressTag);
                    if (progresstag != null)
                    {
                        uint.TryParse(progresstag.content, out npd.uProgress);
                    }
                    XMLTag lastopentimetag = tag.inside(lastOpenTimeTag);
                    if (lastopentimetag != null)
                    {
                        // The open time is read as a long, because SaveProgressData stores
                        // DateTime ticks, which exceed the uint range.
                        long.TryParse(lastopentimetag.content, out npd.lLastOpenDate);
                    }
                }
            }
            return npd;
        }

        public void SaveProgressData(uint uNID, ushort usType, NovelProgressData pgData)
        {
            // pgData must not be null. Every save rebuilds the progress file from pgData and
            // overwrites it, and pgData's own lLastOpenDate is updated as a side effect.
            string strBoxAccount = CppInfoGetter.GetCurrBoxAccount();
            string strDirPath = PahtUtils.PersistentDataPath() + "/" + strBoxAccount + "/Novel";
            FileUtils.CheckTargetDirectory(strDirPath);
            string strFilePath = strDirPath + "/" + string.Format(readingProgressDataFilename, GetNovelKey(uNID, usType));
            XMLTag xmltag = new XMLTag(rootTag);

            XMLTag edTag = new XMLTag(episodeTag, pgData.uEpisode.ToString());
            xmltag.insert(edTag);
            XMLTag chTag = new XMLTag(chapterTag, pgData.uChapter.ToString());
            xmltag.insert(chTag);
            XMLTag pgTag = new XMLTag(progressTag, pgData.uProgress.ToString());
            xmltag.insert(pgTag);
            // The open time is set as local DateTime ticks each time progress is saved.
            // SortNovelTitle compares these values, so saving progress moves the title to the top.
            pgData.lLastOpenDate = DateTime.Now.Ticks;
            XMLTag lTag = new XMLTag(lastOpenTimeTag, pgData.lLastOpenDate.ToString());
            xmltag.insert(lTag);
            FileUtils.WriteStringToFile(strFilePath, xmltag.ToString());
        }

        public string GetNovelChapterTitle(uint uNID, ushort usType, uint uEpisode, uint uChapter)
        {
            // Looks only at chapter lists already in memory and never loads from disk. It returns
            // an empty string until GetContentsByNIDandType or a server reply has filled the
            // title's list.
            string strTitle = string.Empty;

            List<NovelContent> nclist = null;
            string key = GetNovelKey(uNID, usType);
            if (dicNovelContents_nid_type != null)
            {
                dicNovelContents_nid_type.TryGetValue(key, out nclist);
            }
            if (nclist != null)
            {
                NovelContent nc = nclist.Find((item) => { return item.uFile.Equals(uEpisode); });
                // An episode parsed from the server without a chapter list has no lists.
                if (nc != null && nc.lists != null)
                {
                    NovelContentChapterListUnit chItem = nc.lists.Find((citem) => { return citem.uChapter.Equals(uChapter); });
                    if (chItem != null)
                    {
                        strTitle = chItem.strName;
                    }
                }
            }
            return strTitle;
        }

        public void SaveNovelContextToFile(uint uNID, ushort usType, uint uEpisode, uint uChapter, string context, string strRelaPath)
        {
            // Creates the base and title folders when needed, and overwrites any earlier text
            // saved for the chapter.
            string strDirPath = _strFilePath + GetNovelKey(uNID, usType);
            // strRelaPath is the chapter's strUrl, for example "12_3.txt". LoadLocalContentText
            // reads from the same path through GetNovelTextUrl.
            string strFilePath = strDirPath + "/" + strRelaPath;
            FileUtils.CheckTargetDirectory(_strFilePath);
            FileUtils.CheckTargetDirectory(strDirPath);

            FileUtils.WriteStringToFile(strFilePath, context);
        }

        public void Clear()
        {
            // Only the title and chapter-list caches are dropped. strTimestamp, dicReceivedContent
            // and the files on disk stay as they are.
            if (novelTitles != null)
            {
                novelTitles.Clear();
            }
            // Setting the collections to null, not only clearing them, makes the next
            // UpdateNovelItem or UpdateNovelContentItem create them again.
            novelTitles = null;
            if (dicNovelContents_nid_type != null)
            {
                dicNovelContents_nid_type.Clear();
            }
            dicNovelContents_nid_type = null;
        }

        public static string GetNovelKey(uint unId, ushort usType)
        {
            // This key names both the dictionary entry and the folder on disk. For example, nid
            // 105 with type 1 gives "105_1".
            return string.Format("{0}_{1}", unId, usType);
        }

        public string GetNovelTextUrl(uint uId, ushort usTpye, string strRelativeUrl)
        {
            // For example, nid 105, type 1 and "12_3.txt" give <base>/NovelData/105_1/12_3.txt.
            return string.Format("{0}{1}/{2}", _strFilePath, GetNovelKey(uId, usTpye), strRelativeUrl);
        }
    }
}
