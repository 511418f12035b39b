// MsgTalk import the namespace Game.UI, which holds no type they use; this keeps the
// namespace in being.
namespace Game.UI
{
    internal static class NamespaceMarker
    {
    }
}
