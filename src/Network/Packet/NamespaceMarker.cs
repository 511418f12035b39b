// GUIMarketDlg, GameMonsterPackageMain import the namespace Network.Packet, which holds no type they use; this keeps the
// namespace in being.
namespace Network.Packet
{
    internal static class NamespaceMarker
    {
    }
}
