// Stand-in for the HTTP web services: HttpListener on 127.0.0.1. A request with an ACTION header goes to the
// handler registered for the longest prefix of that header (OnAction); otherwise to the handler of the
// longest path prefix (OnPath); otherwise the file at that path under the data folder is served.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class WebServer
{
    public int Port;
    private readonly string m_DataDir;
    private readonly HttpListener m_Listener = new HttpListener();
    private readonly Dictionary<string, Action<HttpListenerContext>> m_Actions = new Dictionary<string, Action<HttpListenerContext>>();
    private readonly Dictionary<string, Action<HttpListenerContext>> m_Paths = new Dictionary<string, Action<HttpListenerContext>>();

    public WebServer(string strDataDir)
    {
        m_DataDir = strDataDir;
    }

    public void OnAction(string strActionPrefix, Action<HttpListenerContext> handler)
    {
        m_Actions[strActionPrefix] = handler;
    }

    public void OnPath(string strPathPrefix, Action<HttpListenerContext> handler)
    {
        m_Paths[strPathPrefix] = handler;
    }

    public void Start(int nPort)
    {
        if (nPort == 0)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            nPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }
        Port = nPort;
        m_Listener.Prefixes.Add("http://127.0.0.1:" + nPort + "/");
        m_Listener.Start();
        ServerHost.Log("http listening on 127.0.0.1:{0}, files from {1}", nPort, m_DataDir);
        m_Listener.BeginGetContext(OnContext, null);
    }

    public void Stop()
    {
        m_Listener.Close();
    }

    private void OnContext(IAsyncResult result)
    {
        HttpListenerContext context;
        try
        {
            context = m_Listener.EndGetContext(result);
            m_Listener.BeginGetContext(OnContext, null);
        }
        catch (Exception)
        {
            return;
        }
        string strAction = context.Request.Headers["ACTION"];
        string strPath = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
        ServerHost.Log("http {0} {1}{2}", context.Request.HttpMethod, strPath, strAction == null ? "" : " ACTION " + strAction);
        try
        {
            Action<HttpListenerContext> handler = strAction != null ? Longest(m_Actions, strAction) : Longest(m_Paths, strPath);
            if (handler != null)
            {
                handler(context);
            }
            else
            {
                string strFile = Path.Combine(m_DataDir, strPath.TrimStart('/'));
                if (File.Exists(strFile))
                {
                    Reply(context, 200, File.ReadAllBytes(strFile));
                }
                else
                {
                    Reply(context, 404, Encoding.UTF8.GetBytes("not found: " + strPath));
                }
            }
        }
        catch (Exception ex)
        {
            ServerHost.Log("http {0}: {1}", strPath, ex);
            Reply(context, 500, Encoding.UTF8.GetBytes(ex.Message));
        }
    }

    private static Action<HttpListenerContext> Longest(Dictionary<string, Action<HttpListenerContext>> handlers, string strKey)
    {
        return handlers.Where(pair => strKey.StartsWith(pair.Key)).OrderByDescending(pair => pair.Key.Length).Select(pair => pair.Value).FirstOrDefault();
    }

    public static void Reply(HttpListenerContext context, int nStatus, byte[] arrBody)
    {
        context.Response.StatusCode = nStatus;
        context.Response.ContentLength64 = arrBody.Length;
        context.Response.OutputStream.Write(arrBody, 0, arrBody.Length);
        context.Response.Close();
    }
}
