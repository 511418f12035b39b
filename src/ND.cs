using MyGUI.CommonDlg;
using MyGUI.GUICtrl;

/// <summary>
/// Shortcuts to the string table and the common dialogs.
/// </summary>
public class ND
{
    public enum STRING_ID
    {
        CStr_20052 = 20052,
        CStr_20053 = 20053,
        CStr_20055 = 20055,
    }

    public enum ERROR_STR_ID
    {
        EI_REQ_INPUT_PASSWORD = 10400,
        EI_REQ_INPUT_CHECK_CODE,
        EI_REQ_CHECK_CODE_FROM_SERVER,
        EI_FORMAT_PLEASE_INPUT_UNIT_PASSWORD,
    }

    // Each instruction's text is the string of its id.
    public enum EMU_INSTRUCTION_TYPES
    {
        EIT_RETRIEVE_PASSWORD = 10410,
    }

    public enum GAME_STR
    {
        STR_NONE = 31000,
        STR_ROLEINFO,
        STR_VIEW_INSTANCE,
        STR_DEFENSE_LIFE,
        STR_MAGIC_HP,
        STR_PHYSICS_OBJ,
        STR_PHYS_ATTACK,
        STR_PHYS_DEFENSE,
        STR_MAGIC_ATTACK,
        STR_MAGIC_DEFENSE,
        STR_POWER,
        STR_EARTH,
        STR_WOOD,
        STR_WATER,
        STR_NO_ELEMENT,
        STR_BATTLE_LEVEL,
    }

    public static string GET_STR(uint id)
    {
        return Singleton<GameContents>.Instance.strDefConfig.GetStrById(id);
    }

    public static string GET_STR(STRING_ID id)
    {
        return GET_STR((uint)id);
    }

    public static string GET_STR(ERROR_STR_ID id)
    {
        return GET_STR((uint)id);
    }

    public static string GET_STR(GAME_STR id)
    {
        return GET_STR((uint)id);
    }

    public static string GET_STR(ECommonStringType id)
    {
        return GET_STR((uint)id);
    }

    public static void ShowOk(string msg)
    {
        GuiCommonDlg.Instance.dlgOk.ShowMsg(msg);
    }

    /// <summary>
    /// The string of the id, formatted with the arguments.
    /// </summary>
    public static void ShowOk(uint id, params object[] args)
    {
        ShowOk(string.Format(GET_STR(id), args));
    }

    /// <summary>
    /// Shows the instructions of that type (an EMU_INSTRUCTION_TYPES value).
    /// </summary>
    public static void ShowInstructionDlg(int type)
    {
        ShowOk(GET_STR((uint)type));
    }

    public static void ShowOkCancel(string msg, GuiCommonDlg.CommonDlgCallBack callBack)
    {
        GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(msg, callBack, "", "", "");
    }

    // Whether the tip shows an item's tip (OpenTip), which CloseTips closes, rather than a message.
    static bool s_bItemTip;

    public static void ShowTip(string msg)
    {
        s_bItemTip = false;
        GuiCommonDlg.Instance.dlgTip.ShowMsg(msg);
    }

    /// <summary>
    /// A passing message, shown as a tip.
    /// </summary>
    public static void ADD_MSG(string msg)
    {
        ShowTip(msg);
    }

    public static void ADD_MSG(uint id, params object[] args)
    {
        ADD_MSG(string.Format(GET_STR(id), args));
    }

    /// <summary>The id of a string given as its number.</summary>
    public static uint TID(string strId)
    {
        return uint.Parse(strId);
    }

    public static void AddMsg3(int id)
    {
        ADD_MSG((uint)id);
    }

    /// <summary>Shows the item's tip: its name.</summary>
    public static void OpenTip(Item item)
    {
        ShowTip(item.GetMonsterName());
        s_bItemTip = true;
    }

    /// <summary>Closes the item's tip; a message shown since stays.</summary>
    public static void CloseTips()
    {
        if (s_bItemTip)
        {
            GuiCommonDlg.Instance.dlgTip.gameObject.SetActive(false);
        }
    }
}
