/*
 * Hands out Unity's persistent-data and temporary-cache folder paths through static calls, each
 * reading the engine's value afresh on call.
 */
using UnityEngine;

namespace Base
{
    /// <summary>
    /// The application's data folders.
    /// </summary>
    public class PahtUtils
    {
        public static string PersistentDataPath()
        {
            return Application.persistentDataPath;
        }

        public static string TemporaryCachePath()
        {
            return Application.temporaryCachePath;
        }
    }
}
