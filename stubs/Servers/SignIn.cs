// Stand-in for the sign-in service of the "99" passports: HTTP under /passport99/ (the client's URL_Passport99).
// Passports and passwords come from <data>/signin/Passports.txt ("passport password" lines, '#' comments).
// POST init opens a session; POST login checks the password and answers a token valid for the days asked;
// after a wrong try the session asks for a check code: the next login without the right one is answered
// "11010" with a new code drawn. POST checkcode draws a new code; GET image?session= is the session's code as
// a PNG (the code is logged too: the console is where a person reads it here). Replies are JSON
// {"result","msg","session","checkcode"} (checkcode: a code was drawn to fetch): msg is the token on
// success, "11010" when a check code is needed, "20005" for an unknown session, else an error text.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

public static class SignIn
{
    // session -> its check code, null while none is asked
    private static readonly ConcurrentDictionary<string, string> s_Sessions = new ConcurrentDictionary<string, string>();
    // token -> passport and end of validity
    private static readonly ConcurrentDictionary<string, Tuple<string, DateTime>> s_Tokens = new ConcurrentDictionary<string, Tuple<string, DateTime>>();
    private static readonly Random s_Random = new Random();

    // 3x5 pixel digits, rows top to bottom
    private static readonly string[] s_Digits =
    {
        "111101101101111", "010110010010111", "111001111100111", "111001111001111", "101101111001001",
        "111100111001111", "111100111101111", "111001001001001", "111101111101111", "111101111001111",
    };

    public static void Register(ServerHost host)
    {
        host.Web.OnPath("/passport99/", context => Handle(host, context));
    }

    /// <summary>The passport and password lines of the data folder.</summary>
    public static Dictionary<string, string> Passports(ServerHost host)
    {
        return File.ReadAllLines(Path.Combine(host.DataDir, "signin", "Passports.txt"))
            .Where(line => !line.StartsWith("#"))
            .Select(line => line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            .Where(parts => parts.Length == 2)
            .ToDictionary(parts => parts[0], parts => parts[1]);
    }

    /// <summary>The passport a token signs in, or null when it is unknown or has run out.</summary>
    public static string PassportOfToken(string strToken)
    {
        Tuple<string, DateTime> entry;
        return strToken != null && s_Tokens.TryGetValue(strToken, out entry) && entry.Item2 > DateTime.Now ? entry.Item1 : null;
    }

    private static void Handle(ServerHost host, HttpListenerContext context)
    {
        string strCommand = context.Request.Url.AbsolutePath.Substring("/passport99/".Length);
        NameValueCollection form = HttpUtility.ParseQueryString(context.Request.HttpMethod == "POST"
            ? new StreamReader(context.Request.InputStream).ReadToEnd() : context.Request.Url.Query);
        string strSession = form["session"] ?? "";
        string strCode;
        if (strCommand == "init")
        {
            strSession = Guid.NewGuid().ToString("N");
            s_Sessions[strSession] = null;
            Answer(context, true, "", strSession, false);
        }
        else if (!s_Sessions.TryGetValue(strSession, out strCode))
        {
            Answer(context, false, "20005", strSession, false);
        }
        else if (strCommand == "image" && strCode != null)
        {
            WebServer.Reply(context, 200, Png(strCode));
        }
        else if (strCommand == "checkcode")
        {
            Answer(context, true, "", NewCode(strSession), true);
        }
        else if (strCommand == "login")
        {
            string strPassport = form["passport"] ?? "";
            string strPassword;
            if (strCode != null && form["checkcode"] != strCode)
            {
                Answer(context, false, "11010", NewCode(strSession), true);
            }
            else if (!Passports(host).TryGetValue(strPassport, out strPassword) || strPassword != form["password"])
            {
                // A code is asked from now on; none is drawn until the next try.
                s_Sessions[strSession] = Guid.NewGuid().ToString("N");
                Answer(context, false, strPassword == null ? "通行证不存在" : "密码错误", strSession, false);
            }
            else
            {
                s_Sessions[strSession] = null;
                string strToken = Guid.NewGuid().ToString("N");
                s_Tokens[strToken] = Tuple.Create(strPassport, DateTime.Now.AddDays(int.Parse(form["days"] ?? "1")));
                ServerHost.Log("sign-in: {0} signed in, token {1}", strPassport, strToken);
                Answer(context, true, strToken, strSession, false);
            }
        }
        else
        {
            WebServer.Reply(context, 404, Encoding.UTF8.GetBytes("not found"));
        }
    }

    // A new check code for the session; returns the session.
    private static string NewCode(string strSession)
    {
        string strCode;
        lock (s_Random)
        {
            strCode = s_Random.Next(10000).ToString("0000");
        }
        s_Sessions[strSession] = strCode;
        ServerHost.Log("sign-in: check code {0} for session {1}", strCode, strSession);
        return strSession;
    }

    private static void Answer(HttpListenerContext context, bool bResult, string strMsg, string strSession, bool bCheckCode)
    {
        string strJson = JsonSerializer.Serialize(new { result = bResult, msg = strMsg, session = strSession, checkcode = bCheckCode });
        WebServer.Reply(context, 200, Encoding.UTF8.GetBytes(strJson));
    }

    // The code in dark digits on white, each 3x5 font pixel drawn 4x4, as an 8-bit grey PNG.
    private static byte[] Png(string strCode)
    {
        const int nScale = 4;
        int nWidth = strCode.Length * 4 * nScale + nScale;
        int nHeight = 7 * nScale;
        MemoryStream raw = new MemoryStream();
        for (int y = 0; y < nHeight; y++)
        {
            raw.WriteByte(0);
            for (int x = 0; x < nWidth; x++)
            {
                int nCell = (x / nScale) - 1, nRow = y / nScale - 1;
                bool bInk = nCell >= 0 && nCell % 4 < 3 && nCell / 4 < strCode.Length && nRow >= 0 && nRow < 5
                    && s_Digits[strCode[nCell / 4] - '0'][nRow * 3 + nCell % 4] == '1';
                raw.WriteByte(bInk ? (byte)40 : (byte)255);
            }
        }
        MemoryStream data = new MemoryStream();
        using (ZLibStream zlib = new ZLibStream(data, CompressionLevel.Optimal, true))
        {
            raw.WriteTo(zlib);
        }
        MemoryStream png = new MemoryStream();
        png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
        Chunk(png, "IHDR", BigEndian(nWidth).Concat(BigEndian(nHeight)).Concat(new byte[] { 8, 0, 0, 0, 0 }).ToArray());
        Chunk(png, "IDAT", data.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    private static void Chunk(Stream png, string strType, byte[] arrData)
    {
        byte[] arrTyped = Encoding.ASCII.GetBytes(strType).Concat(arrData).ToArray();
        uint crc = 0xFFFFFFFF;
        foreach (byte b in arrTyped)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
            {
                crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
        }
        png.Write(BigEndian(arrData.Length));
        png.Write(arrTyped);
        png.Write(BigEndian((int)~crc));
    }

    private static byte[] BigEndian(int n)
    {
        return new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n };
    }
}
