/*
 * Shows a version name on a button and, when clicked with version data set, packs the version's
 * id, name and comment into a string list and opens the server-section dialog with them.
 */
using CppMsg;
using UnityEngine;
using UnityEngine.UI;

public class ChooseVersionButton : MonoBehaviour {

    public Text nameText = null;
    private VersionScrollerData vdata = null;

    public void SetData(string name)
    {
        nameText.text = name;
    }

    public void SetData(VersionScrollerData data)
    {
        vdata = data;
        if (vdata!=null)
        {
            nameText.text = data.name;
        }
        else
        {
            nameText.text = "";
        }
    }

    public void OnClicked()
    {
        // Clicks do nothing until SetData has been given non-null version data; the name-only
        // overload leaves vdata unset.
        if (vdata!=null)
        {
            CppMsgStrInfo cppMsgStrInfo = new CppMsgStrInfo();
            cppMsgStrInfo.infos.Add(string.Format("{0}", vdata.id));
            cppMsgStrInfo.infos.Add(vdata.name);
            cppMsgStrInfo.infos.Add(vdata.comment);
            AppLogic.AppMainScene.ShowDlg(AppLogic.AppMainScene.EnumSubDlg.GameChooseServerSection, cppMsgStrInfo,
                AppLogic.AppMainScene.EnumSubDlg.GameChooseServerVersion, false);
        }
    }
}
