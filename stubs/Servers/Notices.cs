// App server stand-in, notices: 130 MsgNotifysInfoC2S -> 131 MsgNotifysInfoS2C with the general notices and the
// security notices of the passports asked for, from <data>/Notices.txt. The file is read again each second, and
// a notice added to it is pushed to each client that has asked: 132 MsgNewNotifyS2C (general) or
// 133 MsgSecureNotifyS2C (one of its passports). Notices.txt, tab-separated, '#' starts a comment line:
// `notice <time> <title> <content>` or `secure <time> <passport> <type> <param>` (time: unix seconds; type: a
// SafetyNoticeType name). No file: no notices.
using NetMsg;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

public static class Notices
{

    public static void Register(ServerHost host)
    {
        List<AppClient> clients = new List<AppClient>();
        host.App.On<MsgNotifysInfoC2S>(130, (client, query) =>
        {
            MsgNotifysInfoS2C reply = new MsgNotifysInfoS2C();
            HashSet<string> given = new HashSet<string>();
            foreach (string[] fields in Read(host))
            {
                given.Add(string.Join("\t", fields));
                object notice = ToNotice(fields, query.passports);
                if (notice is NotifyInfo)
                {
                    reply.notifys.Add((NotifyInfo)notice);
                }
                else if (notice is SecureNotifyInfo)
                {
                    reply.secureNotifys.Add((SecureNotifyInfo)notice);
                }
            }
            lock (clients)
            {
                client.State["NoticePassports"] = query.passports;
                client.State["NoticesGiven"] = given;
                clients.Add(client);
            }
            client.Send(131, reply);
        });

        Timer timer = new Timer(_ =>
        {
            lock (clients)
            {
                if (clients.Count == 0)
                {
                    return;
                }
                List<string[]> lines = Read(host);
                foreach (AppClient client in clients.ToArray())
                {
                    HashSet<string> given = (HashSet<string>)client.State["NoticesGiven"];
                    foreach (string[] fields in lines.Where(f => given.Add(string.Join("\t", f))))
                    {
                        object notice = ToNotice(fields, (List<string>)client.State["NoticePassports"]);
                        try
                        {
                            if (notice is NotifyInfo)
                            {
                                client.Send(132, new MsgNewNotifyS2C { notify = (NotifyInfo)notice });
                            }
                            else if (notice is SecureNotifyInfo)
                            {
                                client.Send(133, new MsgSecureNotifyS2C { notify = (SecureNotifyInfo)notice });
                            }
                        }
                        catch (Exception)
                        {
                            clients.Remove(client);
                            break;
                        }
                    }
                }
            }
        }, null, 1000, 1000);
        host.Stopped += timer.Dispose;
    }

    private static List<string[]> Read(ServerHost host)
    {
        string strFile = Path.Combine(host.DataDir, "Notices.txt");
        if (!File.Exists(strFile))
        {
            return new List<string[]>();
        }
        return File.ReadAllLines(strFile).Where(line => !line.StartsWith("#")).Select(line => line.Split('\t')).Where(f => f.Length >= 4).ToList();
    }

    // The notice of a line, or null for a security notice of a passport not asked for.
    private static object ToNotice(string[] fields, List<string> passports)
    {
        if (fields[0] == "notice")
        {
            return new NotifyInfo { time = uint.Parse(fields[1]), title = fields[2], content = fields[3] };
        }
        if (fields[0] == "secure" && fields.Length >= 5 && passports.Contains(fields[2]))
        {
            return new SecureNotifyInfo { time = uint.Parse(fields[1]), passport = fields[2], notifyType = (int)Enum.Parse<SafetyNoticeType>(fields[3]), param = fields[4] };
        }
        return null;
    }
}
