using UnityEngine;

/// <summary>
/// Assets of the resources folder, named by their path with its extension.
/// </summary>
public class ResManager
{
    public static T LoadAsset<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }

    /// <summary>
    /// One sprite of an atlas, named by its path in the atlas folder.
    /// </summary>
    public static T LoadAssetMulti<T>(string path) where T : Object
    {
        return Resources.Load<T>(path);
    }
}
