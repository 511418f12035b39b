// GUIBoothPanel, GUIMarketBoothPanel import the namespace ClientDataModel, which holds no type they use; this keeps the
// namespace in being.
namespace ClientDataModel
{
    internal static class NamespaceMarker
    {
    }
}
