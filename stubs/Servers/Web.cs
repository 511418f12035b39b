// HTTP stand-in, the forum's pages (/web/lt/): the files under <data>/web/lt/ with "{user}" replaced by the
// passport that the request's auth_token cookie signs in at the sign-in service (SignIn), or by "游客"
// (a guest). The other pages under <data>/web/ are served as files.
using System.IO;
using System.Net;
using System.Text;

public static class Web
{
    public static void Register(ServerHost host)
    {
        host.Web.OnPath("/web/lt/", context =>
        {
            string strFile = Path.Combine(host.DataDir, context.Request.Url.AbsolutePath.TrimStart('/'));
            if (!File.Exists(strFile))
            {
                WebServer.Reply(context, 404, Encoding.UTF8.GetBytes("not found"));
                return;
            }
            Cookie cookie = context.Request.Cookies["auth_token"];
            string strPassport = cookie == null ? null : SignIn.PassportOfToken(cookie.Value);
            WebServer.Reply(context, 200, Encoding.UTF8.GetBytes(File.ReadAllText(strFile).Replace("{user}", strPassport ?? "游客")));
        });
    }
}
