// MyItemPackage, MyPetPackage, PetItemGrid import the namespace GF_Marco, which holds no type they use; this keeps the
// namespace in being.
namespace GF_Marco
{
    internal static class NamespaceMarker
    {
    }
}
