// GameMonsterPackageMain import the namespace ProtobufPacket, which holds no type they use; this keeps the
// namespace in being.
namespace ProtobufPacket
{
    internal static class NamespaceMarker
    {
    }
}
