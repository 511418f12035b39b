/*
 * Loads the member title table from a bundled text asset into an IniParser and serves title
 * strings through a two-level cache keyed by title type and then index. Awake registers the
 * singleton and parses the table before it returns. GetTitle reads section "type"+iTitle, using
 * the index as the key.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class SynMemberTitleResource : MonoBehaviour
{
    public static SynMemberTitleResource s_Instance;

    public IniParser iniParser;

    private Dictionary<int,Dictionary<int,string>> m_CachedData = new Dictionary<int, Dictionary<int, string>>(); 

    void Awake()
    {
        s_Instance = this;

        string SourceFile = "DataConfigs/synmembertitle.bytes";
        ReadFileFromStreamming(SourceFile, (byte[] stream) =>
        {
            s_Instance.iniParser = new IniParser(SourceFile, stream);
        });
    }

    public static SynMemberTitleResource GetInstance()
    {
        if (s_Instance == null)
        {
            GameObject go = new GameObject("EmotionResource");
            s_Instance = go.AddComponent<SynMemberTitleResource>();
        }
        return s_Instance;
    }

    public string GetTitle(int iTitle,int index)
    {
        Dictionary<int, string> dataBase;
        string title = null;
        // A cache hit returns at once, and only a miss in the inner dictionary reaches the Add
        // below, so no key is ever added twice.
        if (m_CachedData.TryGetValue(iTitle, out dataBase))
        {
            if (dataBase.TryGetValue(index, out title))
            {
                return title;
            }
        }

        if (iniParser == null)
        {
            // With no parser yet, null is returned and nothing is cached.
            return title;
        }
        var key = "type" + iTitle;
        // Example: GetTitle(3, 2) reads key "2" in section "type3", and whatever comes back, null
        // included, is cached.
        title = iniParser.GetSetting(key, index.ToString());

        if (dataBase == null)
        {
            dataBase = new Dictionary<int, string>();
        }

        dataBase.Add(index,title);
        m_CachedData[iTitle] = dataBase;
        
        return title;
    }

    public void ReadFileFromStreamming(string SourceFile, System.Action<byte[]> action)
    {
        ReadFileFromStream(SourceFile, action);
    }

    public void ReadFileFromStream(string SourceFile, System.Action<byte[]> action)
    {
        LogModule.LogDebug("SynMemberTitleSourceFile = " + SourceFile);
        var textAsset = ResManager.LoadAsset<TextAsset>(SourceFile);
        // The action is called before this method returns, with the asset's raw bytes.
        action(textAsset.bytes);
    }
}
