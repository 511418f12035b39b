using System.IO;
using System.Text;

/// <summary>
/// File helpers over System.IO for the persistent-data files.
/// </summary>
public class FileUtils
{
    public static bool IsFileExist(string path)
    {
        return File.Exists(path);
    }

    /// <summary>
    /// Creates the directory and its parents when missing.
    /// </summary>
    public static void CheckTargetDirectory(string path)
    {
        Directory.CreateDirectory(path);
    }

    /// <summary>
    /// Creates the directory that is to hold the file.
    /// </summary>
    public static void CheckTargetPath(string path)
    {
        string strDir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(strDir))
        {
            Directory.CreateDirectory(strDir);
        }
    }

    public static void WriteStringToFile(string path, string text)
    {
        CheckTargetPath(path);
        File.WriteAllText(path, text, new UTF8Encoding(false));
    }
}
