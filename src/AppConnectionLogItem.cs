/*
 * Holds one login record and draws it as a list row: server name, shortened location, hour and
 * minute, and one of four device icons. SetData stores the values in properties that the detail
 * panel reads later, and OnClick hands the row itself to onClick.
 */
using UnityEngine;
using UnityEngine.UI;
using AppLogic;
using Base;

public class AppConnectionLogItem : MonoBehaviour {
    /// <summary>
    /// Assumed width of one character, used to fit the location into its text box.
    /// </summary>
    private const float unitsize = 24;
    
    public Text serverName;
    public Text locationText;
    public RectTransform locationTextRectTransform;
    public Text timeText;
    public Image pcOffline;
    public Image pcOnline;
    public Image mobileOffline;
    public Image mobileOnline;
    
    public string ServerName { get; set; }

    public string IpAddress { get; set; }

    public string Location { get; set; }

    public long TimeStampLong { get; set; }

    public int Device { get; private set; }

    public bool Online { get; private set; }

    public string PassportName { get; private set; }

    public string DeviceName { get; private set; }

    public int Channel { get; private set; }

    public delegate void OnClickDelegate(AppConnectionLogItem item);
    public OnClickDelegate onClick;

    void Start()
    {

    }
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SetData(string name, string ip, string timeStamp, int device, string location, bool online, string passport, string deviceModel, int channel)
    {
        // Channel 0 keeps the given server name and channel 1 uses a configured string; any other
        // channel leaves ServerName unchanged.
        switch(channel)
        {
            case 0://app
                ServerName = name;
                break;
            case 1://web
                ServerName = ND.GET_STR(20046u);
                break;
        }

        IpAddress = ip;
        Location = location;
        // A timestamp that is not a number throws here; AddLogItem in the log dialog catches and
        // logs it.
        TimeStampLong = System.Convert.ToInt64(timeStamp);
        Device = device;

        Online = online;
        PassportName = passport;

        Channel = channel;
        DeviceName = deviceModel;
        serverName.text = ServerName;

        // Text from the first '[' onward is dropped, unless the bracket is the first character,
        // because index 0 fails the check.
        int index = Location.IndexOf('[');
        if (index > 0)
        {
            Location = Location.Remove(index);
        }
        SetLocationText(Location);
        var timeStr = TimeStamp.StampToDateTime(timeStamp).ToString("HH:mm");
        timeText.text = timeStr;
        // Icons are only switched on, never off, so each record is expected to get a fresh row
        // instance.
        switch (device)
        {
            case 0://pc
            case 2://Web
                if (online)
                    pcOnline.gameObject.SetActive(true);
                else
                    pcOffline.gameObject.SetActive(true);
                break;
            case 1://移动端
                if (online)
                    mobileOnline.gameObject.SetActive(true);
                else
                    mobileOffline.gameObject.SetActive(true);
                    break;
        }
    }

    public void OnClick()
    {
        if(onClick!=null)
        {
            onClick(this);
        }
    }

    private void SetLocationText(string value)
    {
        if(locationTextRectTransform == null)
            return;

        // A location wider than the box is cut to whole characters: in a 200 unit box a 10
        // character location measures 240, so it keeps floor(200 / 24) = 8 characters.
        if (value.Length * unitsize > locationTextRectTransform.rect.width)
        {
            int i = Mathf.FloorToInt(locationTextRectTransform.rect.width/unitsize);
            string temp = value.Remove(i);
            locationText.text = temp;
        }
        else
        {
            locationText.text = value;
        }
    }
}
