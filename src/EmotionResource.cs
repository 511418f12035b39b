/*
 * Loads an INI-style emotion icon table from a bundled text asset into an IniParser and turns its
 * entries into cached lists of sprite frames. Awake registers the singleton and parses the table
 * before it returns. GetInstance creates a host object when none exists, and AddComponent runs
 * Awake at once. GetEmotionAni reads a frame count and one atlas path per frame from section
 * "ICON"+index, loads each sprite, and caches the list by index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class EmotionResource : MonoBehaviour
{
    public static EmotionResource s_Instance;
    
    public IniParser iniParser;

    private Dictionary<int, List<Sprite>> m_CachSprite = new Dictionary<int, List<Sprite>>(); 

    void Awake()
    {
        s_Instance = this;

        string SourceFile = "DataConfigs/EmotionIco.bytes";
        // The callback runs before ReadFileFromStreamming returns, so iniParser is set by the end
        // of Awake.
        ReadFileFromStreamming(SourceFile, (byte[] stream) =>
        {
            s_Instance.iniParser = new IniParser(SourceFile, stream);
        });
    }

    public static EmotionResource GetInstance()
    {
        if (s_Instance == null)
        {
            GameObject go = new GameObject("EmotionResource");
            s_Instance = go.AddComponent<EmotionResource>();
        }
        return s_Instance;
    }

    public List<Sprite> GetEmotionAni(int index)
    {
        // The cached List instance itself is returned, so every caller shares it and none should
        // modify it.
        if (m_CachSprite.ContainsKey(index))
        {
            return m_CachSprite[index];
        }

        var spriteList = new List<Sprite>();
        // With no parser yet, the empty list is returned without being cached, so a later call can
        // still load the frames.
        if (iniParser == null)
        {
            return spriteList;
        }
        var blockName = "ICON" + index;

        // Example: index 3 reads FrameAmount and then Frame0 to Frame(n-1) from section "ICON3",
        // and each value is a path under "Textures/Atlas/".
        var frameCount = Convert.ToInt32(iniParser.GetSetting(blockName, "FrameAmount"));
        for (int i = 0; i < frameCount; i++)
        {
           var key = "Frame" + i;
           var value = iniParser.GetSetting(blockName, key);
           var sprite = ResManager.LoadAssetMulti<Sprite>("Textures/Atlas/" + value);
           spriteList.Add(sprite);
        }

        m_CachSprite.Add(index,spriteList);

        return spriteList;
    }

    public void ReadFileFromStreamming(string SourceFile, System.Action<byte[]> action)
    {
        ReadFileFromStream(SourceFile, action);
    }

    public void ReadFileFromStream(string SourceFile, System.Action<byte[]> action)
    {
        LogModule.LogDebug("SourceFile = " + SourceFile);
        var textAsset = ResManager.LoadAsset<TextAsset>(SourceFile);
        // The action is called before this method returns, with the asset's raw bytes.
        action(textAsset.bytes);
    }
}
