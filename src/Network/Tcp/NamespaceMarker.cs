// MsgTalk import the namespace Network.Tcp, which holds no type they use; this keeps the
// namespace in being.
namespace Network.Tcp
{
    internal static class NamespaceMarker
    {
    }
}
