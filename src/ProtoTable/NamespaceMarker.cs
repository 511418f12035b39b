// GUIMarketDlg, GameMonsterPackageMain, PetMgr, WndPigeonSend import the namespace ProtoTable, which holds no type they use; this keeps the
// namespace in being.
namespace ProtoTable
{
    internal static class NamespaceMarker
    {
    }
}
