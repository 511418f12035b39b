// Stand-in for the UniWebView plug-in (a 2.x build whose callbacks are plain delegate fields assigned with
// `=`, see gaps.md d.3). The view loads its url over HTTP with its own cookies and keeps a history for back
// and forward. In place of drawing the page it shows the url, the page's title and its text in a Text child
// named "Page" while shown, so the screen dump prints them; links appear as "text (url)" and are followed
// with Load(url), as a touch on the link would.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public enum UniWebViewOrientation
{
    Portrait,
    LandScape,
}

public class UniWebViewEdgeInsets
{
    public int top;
    public int left;
    public int bottom;
    public int right;

    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
    {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }
}

// A message a page sends through a uniwebview:// link; the stand-in's pages send none.
public class UniWebViewMessage
{
}

public class UniWebViewHelper
{
    // Screen pixels per point of the web view: 1 on this machine's screen.
    public static float PixelToPointScale = 1f;
}

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate void EvalJavaScriptFinishedDelegate(UniWebView webView, string result);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
    public delegate void ReceivedKeyCodeDelegate(UniWebView webView, int keyCode);
    public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

    private static readonly HttpClient s_Http = new HttpClient(new HttpClientHandler { UseCookies = false }) { Timeout = TimeSpan.FromSeconds(15) };

    public string url;
    public bool loadOnStart;
    public UniWebViewEdgeInsets insets = new UniWebViewEdgeInsets(0, 0, 0, 0);

    public LoadCompleteDelegate OnLoadComplete;
    public ReceivedMessageDelegate OnReceivedMessage;
    public EvalJavaScriptFinishedDelegate OnEvalJavaScriptFinished;
    public WebViewShouldCloseDelegate OnWebViewShouldClose;
    public ReceivedKeyCodeDelegate OnReceivedKeyCode;
    public InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

    private readonly CookieContainer m_Cookies = new CookieContainer();
    private readonly List<string> m_History = new List<string>();
    private int m_NIndex = -1;
    private Task<string[]> m_Loading;
    private Text m_Page;

    void Start()
    {
        if (loadOnStart)
        {
            Load();
        }
    }

    void Update()
    {
        if (m_Loading == null || !m_Loading.IsCompleted)
        {
            return;
        }
        // [0] the error or null, [1] the page as shown
        string[] result = m_Loading.Result;
        m_Loading = null;
        Page().text = result[1];
        if (OnLoadComplete != null)
        {
            OnLoadComplete(this, result[0] == null, result[0]);
        }
    }

    public void Load()
    {
        Load(url);
    }

    public void Load(string aUrl)
    {
        m_History.RemoveRange(m_NIndex + 1, m_History.Count - m_NIndex - 1);
        m_History.Add(aUrl);
        m_NIndex = m_History.Count - 1;
        Fetch();
    }

    public void Reload()
    {
        if (m_NIndex >= 0)
        {
            Fetch();
        }
    }

    public bool CanGoBack()
    {
        return m_NIndex > 0;
    }

    public bool CanGoForward()
    {
        return m_NIndex < m_History.Count - 1;
    }

    public void GoBack()
    {
        if (CanGoBack())
        {
            m_NIndex--;
            Fetch();
        }
    }

    public void GoForward()
    {
        if (CanGoForward())
        {
            m_NIndex++;
            Fetch();
        }
    }

    public void Show()
    {
        Page().gameObject.SetActive(true);
    }

    public void Hide()
    {
        Page().gameObject.SetActive(false);
    }

    // No spinner is drawn here.
    public void SetShowSpinnerWhenLoading(bool show)
    {
    }

    /// <summary>
    /// Sets a cookie for a url or a bare domain.
    /// </summary>
    public void SetCookie(string aUrl, string aKey, string aValue)
    {
        m_Cookies.Add(new Uri(aUrl.Contains("://") ? aUrl : "http://" + aUrl), new Cookie(aKey, aValue, "/"));
    }

    /// <summary>
    /// Drops the cookies of that name, or all of them for null.
    /// </summary>
    public void CleanCookie(string key = null)
    {
        foreach (Cookie cookie in m_Cookies.GetAllCookies())
        {
            if (key == null || cookie.Name == key)
            {
                cookie.Expired = true;
            }
        }
    }

    private Text Page()
    {
        if (m_Page == null)
        {
            GameObject go = new GameObject("Page");
            go.transform.SetParent(transform);
            go.SetActive(false);
            m_Page = go.AddComponent<Text>();
        }
        return m_Page;
    }

    private void Fetch()
    {
        url = m_History[m_NIndex];
        Uri uri = new Uri(url);
        m_Loading = Task.Run(() => Get(uri));
    }

    private string[] Get(Uri uri)
    {
        try
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri);
            string cookies = m_Cookies.GetCookieHeader(uri);
            if (cookies.Length > 0)
            {
                request.Headers.Add("Cookie", cookies);
            }
            using (HttpResponseMessage response = s_Http.Send(request))
            {
                IEnumerable<string> setCookies;
                if (response.Headers.TryGetValues("Set-Cookie", out setCookies))
                {
                    foreach (string setCookie in setCookies)
                    {
                        m_Cookies.SetCookies(uri, setCookie);
                    }
                }
                string html = response.Content.ReadAsStringAsync().Result;
                string error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
                return new[] { error, uri + "\n" + Render(html, uri) };
            }
        }
        catch (Exception ex)
        {
            return new[] { ex.Message, uri + "\n" + ex.Message };
        }
    }

    // The page's title and text: links as "text (absolute url)", blocks on their own lines.
    private static string Render(string html, Uri baseUri)
    {
        Match title = Regex.Match(html, "<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        string body = Regex.Replace(html, "<(head|script|style)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        body = Regex.Replace(body, "<a\\s[^>]*href=\"([^\"]*)\"[^>]*>(.*?)</a>",
            m => m.Groups[2].Value + " (" + new Uri(baseUri, WebUtility.HtmlDecode(m.Groups[1].Value)) + ")",
            RegexOptions.Singleline | RegexOptions.IgnoreCase);
        body = Regex.Replace(body, "<(br|/p|/div|/h\\d|/li|/tr)[^>]*>", "\n", RegexOptions.IgnoreCase);
        body = WebUtility.HtmlDecode(Regex.Replace(body, "<[^>]*>", ""));
        List<string> lines = new List<string>();
        if (title.Success)
        {
            lines.Add(WebUtility.HtmlDecode(title.Groups[1].Value.Trim()));
        }
        foreach (string line in body.Split('\n'))
        {
            string text = Regex.Replace(line, "\\s+", " ").Trim();
            if (text.Length > 0)
            {
                lines.Add(text);
            }
        }
        return string.Join("\n", lines);
    }
}
