/*
 * Plain record for one mall item, shown by ScoreMallItemCellView and handed back to the window on
 * click.
 */
namespace AppLogic.MainScene.ScoreMall
{
    public class ScoreMallShopItemData
    {
	    public long idItem;
	    public int type;
	    public int integral;
	    public int remainCount;
    }

}
