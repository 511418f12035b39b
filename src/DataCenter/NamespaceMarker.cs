// MsgTalk import the namespace DataCenter, which holds no type they use; this keeps the
// namespace in being.
namespace DataCenter
{
    internal static class NamespaceMarker
    {
    }
}
