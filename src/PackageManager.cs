using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using UnityEngine;
using GameContent.Config;
using MyGUI.CommonDlg;

/// <summary>
/// The app's updates: the remote version file (key=value lines, at URL_Version of the common
/// config) names the remote app and resource versions, whether the app update is forced, and the
/// package and notes files (relative to the version file). Flag 0 is the app, 1 the resources.
/// </summary>
public class PackageManager : Singleton<PackageManager>
{
    const string strIgnoreKey = "IgnoreVersion";

    public string m_BinVersionNumberRemote = "";
    public string m_ResVersionNumberRemote = "";
    public bool m_bForceUpdate;
    public string m_strPackageDownUrl = "";
    public string m_strDocumentUrl = "";
    public string m_strResDocumentUrl = "";
    public WebExceptionStatus Status;
    private bool m_bStop;

    /// <summary>
    /// Reads the remote version file and shows the notes of a newer app, else of newer resources.
    /// </summary>
    public IEnumerator CheckVersion()
    {
        string strVersionUrl = Singleton<GameContents>.Instance.commonConfig.GetStrValue("URL_Version");
        WWW versionRemoteWWW = new WWW(strVersionUrl + "?t=" + Stopwatch.GetTimestamp());
        yield return versionRemoteWWW;
        if (versionRemoteWWW.error != null)
        {
            LogModule.LogDebug("下载远程版本文件失败{0}！", versionRemoteWWW.error);
            yield break;
        }
        CommonConfig remote = new CommonConfig();
        remote.Load(versionRemoteWWW.text);
        versionRemoteWWW.Dispose();

        Uri baseUri = new Uri(strVersionUrl);
        m_BinVersionNumberRemote = remote.GetStrValue("BinVersion");
        m_ResVersionNumberRemote = remote.GetStrValue("ResVersion");
        m_bForceUpdate = remote.GetNValue("ForceUpdate") != 0;
        m_strPackageDownUrl = new Uri(baseUri, remote.GetStrValue("PackageUrl")).ToString();
        m_strDocumentUrl = new Uri(baseUri, remote.GetStrValue("DocumentUrl")).ToString();
        m_strResDocumentUrl = new Uri(baseUri, remote.GetStrValue("ResDocumentUrl")).ToString();
        if (IsNewer(0))
        {
            GuiCommonDlg.Instance.dlgAudoUpdate.ShowMsg(m_strDocumentUrl, 0);
        }
        else if (ShowUpdateRes())
        {
            GuiCommonDlg.Instance.dlgAudoUpdate.ShowMsg(m_strResDocumentUrl, 1);
        }
    }

    // Newer than the version in the common config, and not ignored unless the app update is forced.
    private bool IsNewer(int nFlag)
    {
        string strRemote = nFlag == 0 ? m_BinVersionNumberRemote : m_ResVersionNumberRemote;
        int nRemote;
        int.TryParse(strRemote, out nRemote);
        if (nRemote <= Singleton<GameContents>.Instance.commonConfig.GetNValue(nFlag == 0 ? "BinVersion" : "ResVersion"))
        {
            return false;
        }
        return (nFlag == 0 && m_bForceUpdate) || PlayerPrefs.GetString(strIgnoreKey + nFlag) != strRemote;
    }

    public bool ShowUpdateRes()
    {
        return IsNewer(1);
    }

    /// <summary>
    /// Remembers the remote version of the app (0) or the resources (1) as not to be offered again.
    /// </summary>
    public void IgnoreVersion(int nFlag)
    {
        PlayerPrefs.SetString(strIgnoreKey + nFlag, nFlag == 0 ? m_BinVersionNumberRemote : m_ResVersionNumberRemote);
    }

    public void InitDown()
    {
        Status = WebExceptionStatus.Success;
        m_bStop = false;
    }

    public void onStop()
    {
        m_bStop = true;
    }

    /// <summary>
    /// Downloads the package into the file, telling progress (bytes so far, total) as it goes; the
    /// last call comes once the file is complete and closed. A failure is left in Status.
    /// </summary>
    public void DownPackage(string strFileName, Action<long, long> progress)
    {
        try
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(m_strPackageDownUrl);
            request.Timeout = 10000;
            request.ReadWriteTimeout = 10000;
            long nCount = 0;
            long nLength;
            using (WebResponse response = request.GetResponse())
            using (Stream input = response.GetResponseStream())
            {
                nLength = response.ContentLength;
                FileUtils.CheckTargetPath(strFileName);
                using (FileStream output = File.Create(strFileName))
                {
                    byte[] buffer = new byte[8192];
                    int nRead;
                    while (!m_bStop && (nRead = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, nRead);
                        nCount += nRead;
                        if (nCount < nLength)
                        {
                            progress(nCount, nLength);
                        }
                    }
                }
            }
            if (!m_bStop)
            {
                progress(nCount, nLength);
            }
        }
        catch (Exception ex)
        {
            WebException webEx = ex as WebException;
            Status = webEx != null ? webEx.Status : WebExceptionStatus.ReceiveFailure;
            LogModule.Warn("下载安装包失败{0}", ex.Message);
        }
    }
}
