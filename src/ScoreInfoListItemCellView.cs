/*
 * Score history row that shows an entry's name, its integral change and its timestamp as a date.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using AppLogic.MainScene.ScoreMall;

public class ScoreInfoListItemCellView :  EnhancedScrollerCellView
{
	public Text itemNameText;
	public Text itemDateText;
	public Text itemChangeText;
	void Start ()
	{

		
	}
	
	void Update ()
	{	

	}

	public void SetData(ScoreInfoListItemData itemData)
	{
		itemNameText.text = itemData.name;
		// The date shows as year-month-day, with no leading zeros on month or day.
		itemDateText.text = Base.TimeStamp.StampToDateTime(itemData.timestamp).ToString("yyyy-M-d");
		itemChangeText.text = itemData.change.ToString();
	}
}
