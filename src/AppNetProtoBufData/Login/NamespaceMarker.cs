// NetWorkLogic imports the namespaces AppNetProtoBufData and AppNetProtoBufData.Login, which hold no type
// it uses; this keeps them in being.
namespace AppNetProtoBufData.Login
{
    internal static class NamespaceMarker
    {
    }
}
