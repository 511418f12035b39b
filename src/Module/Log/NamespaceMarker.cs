// GUIBoothPanel, GUIMarketBoothPanel import the namespace Module.Log, which holds no type they use; this keeps the
// namespace in being.
namespace Module.Log
{
    internal static class NamespaceMarker
    {
    }
}
