// MsgTalk import the namespace USocketToy, which holds no type they use; this keeps the
// namespace in being.
namespace USocketToy
{
    internal static class NamespaceMarker
    {
    }
}
