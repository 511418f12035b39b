// App server stand-in, login records: 107 MsgQueryLoginRecordC2S -> 108 MsgQueryLoginRecordS2C with the
// records of that passport and channel newer than lastLogTime, from <data>/LoginRecords.txt (tab-separated:
// passport, channel, loginTime, ip, serverName, loginDevice, deviceModel; '#' starts a comment line).
using NetMsg;
using System.IO;

public static class LoginRecords
{
    public static void Register(ServerHost host)
    {
        host.App.On<MsgQueryLoginRecordC2S>(107, (client, query) =>
        {
            MsgQueryLoginRecordS2C reply = new MsgQueryLoginRecordS2C();
            reply.passportName = query.passportName;
            reply.logChannel = query.logChannel;
            reply.subType = RecordType.RECORD_TYPE_QUERY_LOGIN;
            foreach (string line in File.ReadAllLines(Path.Combine(host.DataDir, "LoginRecords.txt")))
            {
                string[] fields = line.Split('\t');
                if (line.StartsWith("#") || fields.Length < 7 || fields[0] != query.passportName
                    || int.Parse(fields[1]) != query.logChannel || uint.Parse(fields[2]) <= query.lastLogTime)
                {
                    continue;
                }
                LoginRecord record = new LoginRecord();
                record.LoginTime = uint.Parse(fields[2]);
                record.LoginIp = fields[3];
                record.ServerName = fields[4];
                record.LoginDevice = int.Parse(fields[5]);
                record.DeviceModel = fields[6];
                reply.records.Add(record);
            }
            client.Send(108, reply);
        });
    }
}
