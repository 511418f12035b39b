/*
 * Mall list row that shows an item's id, price and remaining count and reports clicks. SetData
 * keeps the item so that OnClicked can hand it to onClickDele, which GUIScoreMall sets.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using AppLogic.MainScene.ScoreMall;

public class ScoreMallItemCellView : EnhancedScrollerCellView
{
	public OnClickDelegate onClickDele;
	public Text itemNameText;
	public Text itemScorePriceText;
	public Text itemRemainNumberText;
	private ScoreMallShopItemData data;
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}

    public delegate void OnClickDelegate(ScoreMallShopItemData data);

	public void SetData(ScoreMallShopItemData itemData)
	{
		data = itemData;
		itemNameText.text = itemData.idItem.ToString();
		itemScorePriceText.text = itemData.integral.ToString();
		itemRemainNumberText.text = itemData.remainCount.ToString();
		// Activates the row if it was inactive, so any view given data is shown.
		if(!this.gameObject.activeSelf)
		{
			this.gameObject.SetActive(true);
		}
	}

	public void OnClicked()
	{
		// With no handler set, a click does nothing.
		if(onClickDele != null)
		{
			this.onClickDele(data);
		}
	}
}
