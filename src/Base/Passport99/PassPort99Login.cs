using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using LitJson;

namespace Base.Passport99
{
    /// <summary>
    /// Sign-in of a "99" passport at the sign-in service (config URL_Passport99): a session is opened
    /// (init), the password is checked with the check code when the service asks for one, and a token
    /// valid for the time asked comes back. Each request runs on a worker thread; the caller polls the
    /// Is*ThreadRunning flag and then reads the results. The service answers JSON
    /// {"result", "msg", "session", "checkcode"}: msg is the token on success, otherwise "11010" (a check
    /// code is needed), "20005" (the session is gone, init again) or the error text.
    /// </summary>
    public class PassPort99Login
    {
        public enum ValidityType
        {
            Day7 = 7,
        }

        public volatile bool IsLoginInitThreadRunning = false;
        public volatile bool IsPassportLoginThreadRunning = false;
        public volatile bool IsGetCheckCodeThreadRunning = false;

        public bool LoginInitResult = false;
        public bool PassportLoginResult = false;
        public bool GetCheckCodeResult = false;

        // The request failed to reach the service or its answer was unreadable.
        public bool IsException = false;

        public string ResultMsg = "";

        // The check code image (PNG) while the service asks for a code, else null.
        public byte[] checkCodeImageBytes = null;

        private static readonly HttpClient s_Http = new HttpClient() { Timeout = TimeSpan.FromSeconds(15) };

        private string m_StrSession = "";

        public void StartInitLoginThread()
        {
            IsLoginInitThreadRunning = true;
            Run(() => LoginInitResult = Request("init", new Dictionary<string, string>()), () => IsLoginInitThreadRunning = false);
        }

        public void StartPassportLoginThread(string passportName, string password, string checkCode, ValidityType validity)
        {
            IsPassportLoginThreadRunning = true;
            Dictionary<string, string> form = new Dictionary<string, string>
            {
                { "passport", passportName },
                { "password", password },
                { "checkcode", checkCode },
                { "days", ((int)validity).ToString() },
            };
            Run(() => PassportLoginResult = Request("login", form), () => IsPassportLoginThreadRunning = false);
        }

        public void StartGetCheckCodeThread()
        {
            IsGetCheckCodeThreadRunning = true;
            Run(() => GetCheckCodeResult = Request("checkcode", new Dictionary<string, string>()), () => IsGetCheckCodeThreadRunning = false);
        }

        private void Run(Action work, Action done)
        {
            Thread thread = new Thread(() =>
            {
                IsException = false;
                ResultMsg = "";
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    LogModule.Warn("Passport99 request failed: {0}", ex.Message);
                    IsException = true;
                }
                done();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        // Posts the form with the session to the service's command; fetches the check code image
        // when the answer asks for one.
        private bool Request(string strCommand, Dictionary<string, string> form)
        {
            string strUrl = Singleton<GameContents>.Instance.commonConfig.GetStrValue("URL_Passport99");
            form["session"] = m_StrSession;
            HttpResponseMessage response = s_Http.PostAsync(strUrl + strCommand, new FormUrlEncodedContent(form)).Result;
            JsonData reply = JsonMapper.ToObject(response.Content.ReadAsStringAsync().Result);
            m_StrSession = (string)reply["session"];
            checkCodeImageBytes = null;
            if ((bool)reply["checkcode"])
            {
                checkCodeImageBytes = s_Http.GetByteArrayAsync(strUrl + "image?session=" + Uri.EscapeDataString(m_StrSession)).Result;
            }
            ResultMsg = (string)reply["msg"];
            return (bool)reply["result"];
        }
    }
}
