/*
 * Turns a login error code received as text into a message for display, looked up by string id in
 * the game's string config. The text is parsed to an int and matched against the enum values and
 * several raw numeric codes, each mapped to a fixed string id. Some groups append the original
 * code in parentheses, and any unmatched code falls back to a generic message followed by the raw
 * text.
 */
namespace GameLogic.Login
{
    public class TranslateLoginGameErrorCode
    {
        /// <summary>
        /// Each value is the numeric code that TransLGErrorCode matches after casting it to int.
        /// </summary>
        public enum GameLoginErrorCode
        {
            NOT_BIND = 12,
            INVALID = 13,
            BOX_ACCOUNT_GONE = 14,
            CHECKING_SECTOKEN = 15,
            NO_SUCH_GAME_SERVER = 17,
            LOGINING_REQUEST_LATER = 18,
            FUNCTION_CLOSED = 19,//服务器没有开启该功能
            GAMELOCK_OPEN = 20,
            NOTCURRPASSPORT = 21,//请求的帐号不存在
            GAMESERVER_BUSY = 22//游戏服务器处于繁忙状态
        }

        static public string TransLGErrorCode(string strErrorCode)
        {
            // int.Parse throws on null, empty or non-numeric text, so only digit strings reach the
            // switch; for example, "13" becomes 13.
            int lErrorCode = int.Parse(strErrorCode);
            switch (lErrorCode)
            {
                case (int)GameLoginErrorCode.NOT_BIND:
                // The raw code 10976 shares the NOT_BIND message.
                case 10976:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10175);
                case (int)GameLoginErrorCode.INVALID:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10176);
                case (int)GameLoginErrorCode.BOX_ACCOUNT_GONE:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10177);
                case (int)GameLoginErrorCode.CHECKING_SECTOKEN:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10178);
                case (int)GameLoginErrorCode.NO_SUCH_GAME_SERVER:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10250);
                case (int)GameLoginErrorCode.LOGINING_REQUEST_LATER:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10251);
                case (int)GameLoginErrorCode.FUNCTION_CLOSED:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10274);
                case (int)GameLoginErrorCode.GAMELOCK_OPEN:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10275);
                case (int)GameLoginErrorCode.NOTCURRPASSPORT:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10276);//请求的帐号不存在
                case (int)GameLoginErrorCode.GAMESERVER_BUSY:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10277);//游戏服务器处于繁忙状态

                // For these grouped codes the message keeps the original text, so "10020" yields
                // the text for 10171 followed by "(10020)".
                case 10010:
                case 10020:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10171) + "(" + strErrorCode + ")";
                // 10021 sits between 10020 and 10022 but maps to its own message, without the code
                // appended.
                case 10021:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10169);
                case 10011:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10172);
                case 10012:
                case 10022:
                case 10024:
                case 10025:
                case 10026:
                case 10027:
                case 10028:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10173) + "(" + strErrorCode + ")";
                case 10030:
                case 10031:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10174) + "(" + strErrorCode + ")";
                case 10991:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10314);//服务器IP被锁定
                // An unmatched code is appended without parentheses or a separator, so "99" yields
                // the text for 10013 immediately followed by "99".
                default:
                    return Singleton<GameContents>.Instance.strDefConfig.GetStrById(10013) + strErrorCode;
            }
        }
    }
}
