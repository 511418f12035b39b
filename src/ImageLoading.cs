using UnityEngine;
using UnityEngine.UI;

/// <summary>The image of an item or pet, loaded by its type from the item and pet art.</summary>
public class ImageLoading : MonoBehaviour
{
    public Image image;

    public void SetItemImage(uint idItemType)
    {
        Show("Textures/Item/" + idItemType + ".png");
    }

    public void SetPetImage(uint idItemType)
    {
        Show("Textures/Pet/" + idItemType + ".png");
    }

    public void SetNull()
    {
        image.sprite = null;
        image.enabled = false;
    }

    void Show(string strPath)
    {
        image.sprite = ResManager.LoadAssetMulti<Sprite>(strPath);
        image.enabled = true;
    }
}
