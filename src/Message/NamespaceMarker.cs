// The connection-log files import the namespace Message, which holds no type they use; this keeps the
// namespace in being.
namespace Message
{
    internal static class NamespaceMarker
    {
    }
}
