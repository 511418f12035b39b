// GameMonsterPackageMain import the namespace Data, which holds no type they use; this keeps the
// namespace in being.
namespace Data
{
    internal static class NamespaceMarker
    {
    }
}
