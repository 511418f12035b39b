// App server stand-in, forum tokens: 151 MsgQueryAuthTokenC2S -> 152 MsgQueryAuthTokenS2C with the token kept
// for that passport: AccountNotExist for a passport the sign-in data lacks, PasswordFree while no token is
// set, PasswordNotMatch once it no longer signs in at the sign-in service (SignIn), else Ok. 153
// MsgSetAuthTokenC2S sets the passport's token. Tokens are kept while the server runs.
using System.Collections.Concurrent;
using NetMsg;

public static class AuthToken
{
    public static void Register(ServerHost host)
    {
        ConcurrentDictionary<string, string> tokens = new ConcurrentDictionary<string, string>();
        host.App.On<MsgQueryAuthTokenC2S>(151, (client, query) =>
        {
            MsgQueryAuthTokenS2C reply = new MsgQueryAuthTokenS2C();
            reply.passport = query.passport;
            string strToken;
            if (!SignIn.Passports(host).ContainsKey(query.passport))
            {
                reply.rtCode = MsgQueryAuthTokenS2C.ReturnCode.AccountNotExist;
            }
            else if (!tokens.TryGetValue(query.passport, out strToken))
            {
                reply.rtCode = MsgQueryAuthTokenS2C.ReturnCode.PasswordFree;
            }
            else if (SignIn.PassportOfToken(strToken) != query.passport)
            {
                reply.rtCode = MsgQueryAuthTokenS2C.ReturnCode.PasswordNotMatch;
            }
            else
            {
                reply.token = strToken;
            }
            client.Send(152, reply);
        });
        host.App.On<MsgSetAuthTokenC2S>(153, (client, msg) => tokens[msg.passport] = msg.token);
    }
}
