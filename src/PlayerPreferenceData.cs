using UnityEngine;

/// <summary>
/// Values kept across runs in the player preferences.
/// </summary>
public class PlayerPreferenceData
{
    /// <summary>
    /// When the connection log was last refreshed, as the text it shows.
    /// </summary>
    public static string ConnectionLogLastUpdateDate
    {
        get { return PlayerPrefs.GetString("ConnectionLogLastUpdateDate", ""); }
        set
        {
            PlayerPrefs.SetString("ConnectionLogLastUpdateDate", value);
            PlayerPrefs.Save();
        }
    }
}
