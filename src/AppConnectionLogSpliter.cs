/*
 * Draws one splitter row in the log list as a recent-day label, a month/day date or a year, by
 * activating one of three child objects.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using NetMsg;

public class AppConnectionLogSpliter : MonoBehaviour {
    public GameObject notlongago;
    public GameObject longago;
    public GameObject year;
    public Text recentText;
    public Text dateText;
    public Text yearText;
    Color todayColor = new Color(0.88f, 0.435f, 0.134f,1);

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetData(DateTime dt)
    {
        // Counts whole days from the given date to today's UTC date. A count of 0, 1 or 2 gives
        // the today, yesterday or day-before label, and today is tinted with todayColor. A count
        // of 3 or more, or a future date with a negative count, shows month/day without a year.
        int dayStampValue = (DateTime.UtcNow.Date - dt.Date).Days;
        if (dayStampValue >= 0)
        {
            if (dayStampValue < 3)
            {
                notlongago.SetActive(true);
                if (dayStampValue == 0)
                {
                    recentText.text = "今天";
                    recentText.color = todayColor;
                }
                else if (dayStampValue == 1)
                {
                    recentText.text = "昨天";
                }
                else if (dayStampValue == 2)
                {
                    recentText.text = "前天";
                }
            }
            else
            {
                longago.SetActive(true);
                dateText.text = string.Format("{0}/{1}", dt.Month, dt.Day);
            }
        }
        else
        {
            longago.SetActive(true);
            dateText.text = string.Format("{0}/{1}", dt.Month, dt.Day);
        }
    }

    public void SetYear(int value)
    {
        year.SetActive(true);
        yearText.text = value.ToString();
    }
}
