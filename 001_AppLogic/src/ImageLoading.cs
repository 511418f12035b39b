using UnityEngine;

/// <summary>The image of an item or pet, loaded by its type.</summary>
public class ImageLoading : MonoBehaviour
{
    public void SetItemImage(uint idItemType)
    {
    }

    public void SetPetImage(uint idItemType)
    {
    }

    public void SetNull()
    {
    }
}
