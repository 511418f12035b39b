// GUIMarketDlg, MarketBoothStandItemCellView, MarketPlayerSellItemCellView import the namespace FastBuf, which holds no type they use; this keeps the
// namespace in being.
namespace FastBuf
{
    internal static class NamespaceMarker
    {
    }
}
