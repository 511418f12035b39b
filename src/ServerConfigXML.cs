using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XMLParse;

/// <summary>
/// The game's server list: an XML file of the web services, at the common config's URL_ServerList,
/// naming the versions (regions) of the game.
/// </summary>
public class ServerConfigXML
{
    public bool IsDataLoaded;

    public List<VersionXmlData> VersionData = new List<VersionXmlData>();

    /// <summary>
    /// Downloads and reads the list; IsDataLoaded stays false when it cannot be had.
    /// </summary>
    public IEnumerator LoadGameServerInfo()
    {
        IsDataLoaded = false;
        WWW www = new WWW(Singleton<GameContents>.Instance.commonConfig.GetStrValue("URL_ServerList"));
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            LogModule.Error("Server list: {0}", www.error);
            yield break;
        }

        VersionData.Clear();
        foreach (XMLTag tag in XML.parseAsXML(www.text).allInside("Version"))
        {
            VersionXmlData data = new VersionXmlData();
            data.versionID = uint.Parse(tag.inside("ID").content);
            data.versionName = tag.inside("Name").content;
            VersionData.Add(data);
        }
        IsDataLoaded = true;
    }
}

/// <summary>
/// One version of the server list.
/// </summary>
public class VersionXmlData
{
    public uint versionID;
    public string versionName;
}
