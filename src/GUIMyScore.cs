/*
 * Shows the player's total integral and serves as the EnhancedScroller delegate for a score
 * history list. Init fills the score text and then registers the delegate, and each IntegralChange
 * message redraws the score from AppManager's integral data. The scroller pulls the row count, a
 * fixed row height and cell views through the three delegate methods, which all read
 * infoListItemData. While that list is null the list shows no rows.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using AppLogic.MainScene.ScoreMall;

public class GUIMyScore : GUIBaseWindow , IEnhancedScrollerDelegate
{
	public Text scoreNumText;
	public EnhancedScroller scroller;

	protected ScoreInfoListItemCellView itemPrefab;
	protected SmallList<ScoreInfoListItemData> infoListItemData;
	void Awake()
	{
		// Paired with the removal in OnDestroy, so the listener lives only as long as this window.
		MessageHelper.AddListener(MessageName.IntegralChange,RefreshScore);
	}

	void OnDestroy()
	{
		MessageHelper.RemoveListener(MessageName.IntegralChange,RefreshScore);
	}

	void Start ()
	{


	}
	
	void Update ()
	{

	}

	public override void Init (CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
	{
		base.Init (initInfo, bIsReturn);
		RefreshScore();
		scroller.Delegate = this;
	}
	
	public void SetData()
	{
		// Clearing the list makes GetNumberOfCells report zero rows.
		Reset();
	}

	public void ShowScoreMall()
	{
		AppLogic.AppMainScene.ShowAppCommonDlg(AppLogic.AppMainScene.EnumSubDlgAppCommon.ScoreMall,null,AppLogic.AppMainScene.EnumSubDlgAppCommon.MyScore,false);
	}

	void RefreshScore()
	{
		scoreNumText.text = AppManager.Get().integralData.iTotalIntegral.ToString();
	}

	void Reset()
	{
		infoListItemData = null;
	}

	
	public int GetNumberOfCells (EnhancedScroller scroller)
	{
		if(infoListItemData == null)
		{
			return 0;
		}
		
		return infoListItemData.Count;
	}
	
	public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
	{
		return 122f;
	}
	
	public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		if(itemPrefab == null)
		{
			// Loaded once and cached, so later calls reuse the component from the first load.
			itemPrefab = ResManager.LoadAsset<GameObject>("Prefab/GUI/ScoreMall/MyScoreList.prefab").GetComponent<ScoreInfoListItemCellView>();
		}
		ScoreInfoListItemCellView itemCellView = scroller.GetCellView(itemPrefab) as ScoreInfoListItemCellView;
		// dataIndex comes from the scroller and stays below the count from GetNumberOfCells.
		itemCellView.SetData(infoListItemData[dataIndex]);
		return itemCellView;
	}


}
