// The connection-log passport files import the namespace Base.Xml, which holds no type they use; this keeps
// the namespace in being.
namespace Base.Xml
{
    internal static class NamespaceMarker
    {
    }
}
