/*
 * Fills a detail panel from one tapped log row: the formatted time, the passport name, the address
 * with location, the server, a device icon and, for mobile app records, the device model. The
 * panel is reused, so SetData first hides all four device icons. The device row changes only for
 * channels 0 and 1 and otherwise keeps its previous state. OnBtnReturn hides the panel, and
 * Lockdown calls onLockdownClicked when it is set.
 */
using UnityEngine;
using UnityEngine.UI;
using AppLogic;
using AppLogic.MainScene.Passport;
using Base;

public class AppConnectionLogInformationDlg : MonoBehaviour {
    public LockdownDelegate onLockdownClicked;
    public Text dateTimeText;
    public Text accountText;
    public Text ipText;
    public Text serverText;

    public Image mobileImg;
    public Image pcImg;
    public Image mobileImgOffline;
    public Image pcImgOffline;
    public GameObject deviceNode;
    public Text deviceText;
    public GameObject deviceUnderline;

    public void SetData(AppConnectionLogItem item)
    {
        mobileImg.gameObject.SetActive(false);
        pcImg.gameObject.SetActive(false);
        mobileImgOffline.gameObject.SetActive(false);
        pcImgOffline.gameObject.SetActive(false);

        // 日期
        dateTimeText.text = TimeStamp.StampToDateTime(item.TimeStampLong.ToString()).ToString("yyyy-M-d HH:mm");
        // 渠道
        accountText.text = "";
        // The passport name is shown only while the manager has a current passport; otherwise the
        // field stays empty.
        if (Singleton<PassportInfoMgr>.Instance.GetCurrPassport() != null)
        {
            accountText.text = PassportInfoMgr.TransForShow(item.PassportName);
        }
        // ip + location
        ipText.text = item.IpAddress + "　" + item.Location;
        serverText.text = item.ServerName;
        // Devices 0 and 2 share the PC icons and device 1 uses the mobile icons, each in its
        // online or offline form; any other value leaves every icon hidden.
        switch (item.Device)
        {
            case 0://pc
            case 2://Web

                if (item.Online)
                {
                    pcImg.gameObject.SetActive(true);
                }
                else
                {
                    pcImgOffline.gameObject.SetActive(true);
                }
                break;
            case 1://移动端
                if (item.Online)
                {
                    mobileImg.gameObject.SetActive(true);
                }
                else
                {
                    mobileImgOffline.gameObject.SetActive(true);
                }
                break;
        }
        switch (item.Channel)
        {
            case 0://app
                // Only app records from device 1 show a model row.
                if (item.Device == 1)
                {
                    ShowDeviceModel(item);
                }
                else
                {
                    HideDeviceModel();
                }
                break;
            case 1://web
                HideDeviceModel();
                break;
        }
    }
    public delegate void LockdownDelegate();
    public void Lockdown()
    {
        if (onLockdownClicked != null)
        {
            onLockdownClicked();
        }
    }
    /// <summary>
    /// 返回按钮事件
    /// </summary>
    public void OnBtnReturn()
    {
        this.gameObject.SetActive(false);
    }

    private void ShowDeviceModel(AppConnectionLogItem item)
    {
        // The activeSelf checks skip SetActive calls when the state already matches.
        if (!deviceNode.activeSelf)
        {
            deviceNode.SetActive(true);
        }
        if (!deviceUnderline.activeSelf)
        {
            deviceUnderline.SetActive(true);
        }

        // The raw device name is shown when no model name is found for it.
        var modelName = AppleDeviceModelIdentifier.GetInstance().GetModelName(item.DeviceName);
        if (string.IsNullOrEmpty(modelName))
        {
            modelName = item.DeviceName;
        }
        deviceText.text = modelName;
    }

    private void HideDeviceModel()
    {
        if (deviceNode.activeSelf)
        {
            deviceNode.SetActive(false);
        }
        if (deviceUnderline.activeSelf)
        {
            deviceUnderline.SetActive(false);
        }
    }
}
