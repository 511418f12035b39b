// The connection-log passport files import the namespace MuGame, which holds no type they use; this keeps the
// namespace in being.
namespace MuGame
{
    internal static class NamespaceMarker
    {
    }
}
