using UnityEngine;

/// <summary>
/// The game's log: a format string with optional arguments, written through Debug.Log with its
/// level in front.
/// </summary>
public class LogModule
{
    public static void LogDebug(string format, params object[] args)
    {
        Debug.Log(Format(format, args));
    }

    public static void Warn(string format, params object[] args)
    {
        Debug.Log("Warn: " + Format(format, args));
    }

    public static void Error(string format, params object[] args)
    {
        Debug.Log("Error: " + Format(format, args));
    }

    private static string Format(string format, object[] args)
    {
        if (args == null || args.Length == 0)
        {
            return format;
        }
        return string.Format(format, args);
    }
}
