// MsgTalk import the namespace Macros, which holds no type they use; this keeps the
// namespace in being.
namespace Macros
{
    internal static class NamespaceMarker
    {
    }
}
