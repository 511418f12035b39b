namespace AppLogic.MainScene.Passport
{
    /// <summary>
    /// Turns the error codes of the passport service into the texts shown.
    /// </summary>
    public class PassportErrorCodeTranslate
    {
        public enum PassportErrorCode
        {
            NO_VERICODE_LEFT = 202,//今天获取验证码的次数已用完
            VERICODE_WRONG = 301,//验证码错误
        }

        /// <summary>
        /// errorCode must be a decimal integer string, or int.Parse throws.
        /// </summary>
        static public string TranslateReqUnbindVericodeErrorCode(string errorCode)
        {
            switch (int.Parse(errorCode))
            {
                case (int)PassportErrorCode.NO_VERICODE_LEFT:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10118);
                default:
                    // Unknown codes get the generic text with the raw code appended, e.g. text
                    // followed by "500".
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10119) + errorCode;
            }
        }

        /// <summary>
        /// Only 301 has its own text. Every other code uses the generic text plus the code.
        /// </summary>
        static public string TranslateCheckUnBindVericodeErrorCode(string errorCode)
        {
            switch (int.Parse(errorCode))
            {
                case (int)PassportErrorCode.VERICODE_WRONG:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10117);
                default:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10119) + errorCode;
            }
        }
    }
}
