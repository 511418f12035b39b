/*
 * Paged score mall window that shows the player's total integral and lists shop items from the
 * shared IntegralData through an EnhancedScroller it serves as delegate. Init points at that data,
 * resets paging and asks for page 1, and each ShopItemListRefresh reply updates the page counters
 * and reloads the list. Scrolling near the end of the loaded rows requests the next page, with
 * isReceiving keeping one request in flight at a time. Clicking a row swaps the list panel for a
 * detail panel, and CloseDetailPanel swaps back.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using AppLogic.MainScene.ScoreMall;
using AppLogic.MainScene.Integral;

public class GUIScoreMall : GUIBaseWindow , IEnhancedScrollerDelegate
{
	/// <summary>
	/// Row height in pixels, used both for the scroller layout and for the load-more threshold in
	/// ScrollerScrolled.
	/// </summary>
	private const float cellHeight = 228f;

	public GameObject listPanel;
	public GameObject detailPanel;

	public Text itemNameText;
	public Text scoreNumText;
	public Text currentSelectionItemScoreText;
	public EnhancedScroller scoreMallEnhancedScroller;

	protected ScoreMallItemCellView itemPrefab;

	protected SmallList<ScoreMallShopItemData> shopItemData;
	protected IntegralData integralData;

	/// <summary>
	/// Items requested per page, and also the number of trailing rows that mark the load-more
	/// point.
	/// </summary>
	private int countPerPage = 6;
	/// <summary>
	/// iMaxPage is the highest page received so far; iTotalPage is taken from integralData on each
	/// reply.
	/// </summary>
	private int iMaxPage = 1;
	private int iTotalPage = 1;
	void Awake()
	{
		scoreMallEnhancedScroller.scrollerScrolled = ScrollerScrolled;
		MessageHelper.AddListener(MessageName.IntegralChange, RefreshScore);
		MessageHelper.AddListener<int>(MessageName.ShopItemListRefresh, QueryDataReceiveHandler);
	}

	void OnDestroy()
	{
		MessageHelper.RemoveListener(MessageName.IntegralChange, RefreshScore);
		MessageHelper.RemoveListener<int>(MessageName.ShopItemListRefresh, QueryDataReceiveHandler);
	}

	void Start ()
	{


	}
	
	void Update ()
	{

	}

	private void SendQuery(int page)
	{
		this.isReceiving = true;
		MsgIntegral.SendMsgQueryIntegralShopItemC2S(page,this.countPerPage);

	}

	private float maxPosition;
	private bool isReceiving;
	private void ScrollerScrolled(EnhancedScroller scroller, Vector2 val, float position)
	{
		// No paging while nothing is loaded or once the highest received page reaches the total.
		if(integralData == null || integralData.shopItemsList==null || integralData.shopItemsList.Count==0 || iMaxPage >= iTotalPage )
		{
			return;
		}
		if(maxPosition < position)
		{
			maxPosition = position;
		}
		// Fires once the position reaches the top of the last countPerPage rows: with 12 rows, 6
		// per page and spacing 10, that is (12 - 6) * 238 = 1428.
		if(!isReceiving && maxPosition >= position && position >= (this.integralData.shopItemsList.Count - this.countPerPage)*( cellHeight + this.scoreMallEnhancedScroller.spacing ) )
		{
			isReceiving = true;

			SendQuery(this.iMaxPage+1);
		}
		
	}

	private void QueryDataReceiveHandler(int pageIndex)
	{
		this.isReceiving = false;
		// Refreshes the stop bound checked in ScrollerScrolled.
		iTotalPage = integralData.iMallTotalPage;
		if(iMaxPage < pageIndex)
		{
			iMaxPage = pageIndex;
		}
		this.SetData();

		
	}



	void OnItemSelected(ScoreMallShopItemData data)
	{
		currentSelectionItemScoreText.text = data.integral.ToString();
		ShowItemDetail(data);
	}

	void ShowItemDetail(ScoreMallShopItemData data)
	{
		listPanel.SetActive(false);
		detailPanel.SetActive(true);
		itemNameText.text = data.idItem.ToString();
	}

	public override void Init (CppMsg.CppMsgStrInfo initInfo, bool bIsReturn)
	{
		base.Init (initInfo, bIsReturn);
		// Set before the delegate below, because GetNumberOfCells and GetCellView read it.
		this.integralData = Singleton<AppManager>.Get ().integralData;
		scoreMallEnhancedScroller.ScrollRect.verticalNormalizedPosition = 1f;
		ResetUI();
		RefreshScore();

		this.scoreMallEnhancedScroller.Delegate = this;
		SendQuery(1);


	}

	public void SetData()
	{
		scoreMallEnhancedScroller.ReloadData();
		isReceiving = false;
	}

	public void ResetUI()
	{
		this.shopItemData = null;
		this.maxPosition =0f;
		// Zero here lets the reply to page 1 raise iMaxPage to 1.
		this.iMaxPage =0;
	}

	public void CloseDetailPanel()
	{
		listPanel.SetActive(true);
		detailPanel.SetActive(false);
	}

	void RefreshScore()
	{
		scoreNumText.text = AppManager.Get().integralData.iTotalIntegral.ToString();
	}

	public int GetNumberOfCells (EnhancedScroller scroller)
	{
		if(integralData == null || integralData.shopItemsList == null)
		{
			return 0;
		}
		
		return integralData.shopItemsList.Count;
	}

	public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
	{
		return cellHeight;
	}

	public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		

		if(itemPrefab == null)
		{
			itemPrefab = ResManager.LoadAsset<GameObject>("Prefab/GUI/ScoreMall/ScoreMallList.prefab").GetComponent<ScoreMallItemCellView>();
		}
		ScoreMallItemCellView itemCellView = scoreMallEnhancedScroller.GetCellView(itemPrefab) as ScoreMallItemCellView;
		itemCellView.SetData(integralData.shopItemsList[dataIndex]);
        // Set on every fetch, because the scroller hands back reused cell views.
        itemCellView.onClickDele = OnItemSelected;
		return itemCellView;
	}
}
