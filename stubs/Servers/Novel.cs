// Web service stand-in, novels: the commands of NovelRequestManager (header ACTION 1-1-1 titles, 1-1-2-<nid>
// contents, 1-1-3-<nid> changes since a time, 1-1-4-<nid> chapter text), answered {code, msg, datas} from
// <data>/Novels.txt (tab-separated: nid, type, name, author, cover, status, new; '#' starts a comment line) and
// the chapters <data>/Novels/<nid>_<type>/<file>_<chapter>.txt (first line: episode name<TAB>chapter name, then
// one paragraph a line; a chapter's time is its file's last write time, a title's the latest of its chapters).
// The URL's sign must be the MD5 of "APP_CHANNEL_KEY" + account + time. Covers are the files <data>/novelimg/*.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

public static class Novel
{
    private class Chapter
    {
        public uint File;
        public uint Number;
        public string Episode;
        public string Name;
        public string[] Paragraphs;
        public long Time;
    }

    public static void Register(ServerHost host)
    {
        host.Web.OnAction("1-1-", context =>
        {
            string strBody = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            Dictionary<string, string> body = JsonSerializer.Deserialize<Dictionary<string, string>>(strBody);
            object reply = Answer(host.DataDir, context.Request.Headers["ACTION"].Split('-'), body, context.Request.QueryString);
            WebServer.Reply(context, 200, JsonSerializer.SerializeToUtf8Bytes(reply));
        });
    }

    private static object Answer(string strDataDir, string[] cmd, Dictionary<string, string> body, NameValueCollection query)
    {
        string strSign = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("APP_CHANNEL_KEY" + query["account"] + query["time"])));
        if (!strSign.Equals(query["sign"], StringComparison.OrdinalIgnoreCase))
        {
            return Reply(1, "bad sign", new object[0]);
        }
        List<object> titles = new List<object>();
        foreach (string line in File.ReadAllLines(Path.Combine(strDataDir, "Novels.txt")))
        {
            string[] f = line.Split('\t');
            if (line.StartsWith("#") || f.Length < 7)
            {
                continue;
            }
            List<Chapter> chapters = ReadChapters(Path.Combine(strDataDir, "Novels", f[0] + "_" + f[1]));
            long lTime = chapters.Count == 0 ? 0 : chapters.Max(c => c.Time);
            if (cmd[2] == "1")
            {
                // the titles changed after the client's last title time
                if (lTime > long.Parse(body["time"]))
                {
                    titles.Add(new { nid = uint.Parse(f[0]), name = f[2], url = f[4], count = chapters.Sum(c => c.Paragraphs.Sum(p => p.Length)),
                        status = int.Parse(f[5]), auth = f[3], type = int.Parse(f[1]), time = lTime, @new = int.Parse(f[6]) });
                }
                continue;
            }
            if (cmd.Length < 4 || f[0] != cmd[3] || f[1] != body["type"])
            {
                continue;
            }
            switch (cmd[2])
            {
                case "2":
                    // the episodes with their chapters; the last chapter of a title still being written (status 1) is new
                    Chapter last = chapters.LastOrDefault();
                    return Reply(0, "ok", chapters.GroupBy(c => c.File).Select(g => new { file_name = g.First().Episode, file = g.Key,
                        list = g.Select(c => new { name = c.Name, @new = f[5] == "1" && c == last ? 1 : 0, chapter = c.Number }) }));
                case "3":
                    return Reply(0, "ok", chapters.Where(c => c.Time > long.Parse(body["time"]))
                        .Select(c => new { file = c.File, chapter = c.Number, name = c.Name, utime = c.Time }));
                case "4":
                    Chapter ch = chapters.Find(c => c.File.ToString() == body["file"] && c.Number.ToString() == body["chapter"]);
                    if (ch == null)
                    {
                        return Reply(3, "no such chapter", new object[0]);
                    }
                    return Reply(0, "ok", new { title = ch.Name, content = string.Concat(ch.Paragraphs.Select(p => "<p>" + p + "</p>")),
                        utime = ch.Time, num = ch.Paragraphs.Sum(p => p.Length), type = int.Parse(f[1]) });
            }
        }
        return cmd[2] == "1" ? Reply(0, "ok", titles) : Reply(2, "no such novel or command", new object[0]);
    }

    private static object Reply(int nCode, string strMsg, object datas)
    {
        return new { code = nCode, msg = strMsg, datas = datas };
    }

    private static List<Chapter> ReadChapters(string strDir)
    {
        List<Chapter> chapters = new List<Chapter>();
        foreach (string strFile in Directory.Exists(strDir) ? Directory.GetFiles(strDir, "*_*.txt") : new string[0])
        {
            string[] ids = Path.GetFileNameWithoutExtension(strFile).Split('_');
            string[] lines = File.ReadAllLines(strFile);
            string[] head = lines[0].Split('\t');
            chapters.Add(new Chapter
            {
                File = uint.Parse(ids[0]),
                Number = uint.Parse(ids[1]),
                Episode = head[0],
                Name = head[head.Length - 1],
                Paragraphs = lines.Skip(1).Where(l => l.Trim().Length > 0).ToArray(),
                Time = new DateTimeOffset(File.GetLastWriteTimeUtc(strFile)).ToUnixTimeSeconds(),
            });
        }
        return chapters.OrderBy(c => c.File).ThenBy(c => c.Number).ToList();
    }
}
