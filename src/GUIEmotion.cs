/// <summary>
/// Builds a chat emotion picker: on Start it scans emotion indices 0 to 99 and, for each one with a
/// non-empty sprite animation, adds an item prefab under viewRectTransform with those sprites, a
/// "#NN" name and a back-reference to this panel; OnClose only hides the panel.
/// </summary>
public class GUIEmotion : UnityEngine.MonoBehaviour
{
    public System.Action<string> delegateAction;

    public UnityEngine.RectTransform viewRectTransform;

    private void Awake()
    {

    }

    private void Start()
    {
        for (int i = 0; i < 100; i++)
        {
            System.Collections.Generic.List<UnityEngine.Sprite> emotionAni = EmotionResource.GetInstance().GetEmotionAni(i);
            if (emotionAni != null && emotionAni.Count > 0)
            {
                UnityEngine.GameObject itemPrefab = ResManager.LoadAsset<UnityEngine.GameObject>("Prefab/GUI/Chat/ChatEmotionItem.prefab");
                UnityEngine.GameObject itemObject = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(itemPrefab);
                if (itemObject == null)
                {
                    // A null instance ends the whole scan, so later emotions get no item.
                    break;
                }
                itemObject.SetActive(true);
                UnityEngine.RectTransform rectTransform = itemObject.GetComponent<UnityEngine.RectTransform>();
                rectTransform.SetParent(this.viewRectTransform);
                // Resets scale after reparenting so each item keeps its prefab size.
                itemObject.transform.localScale = UnityEngine.Vector3.one;
                itemObject.GetComponentInChildren<ImageAni>().spriteList = emotionAni;
                ChatEmotionItem emotionItem = itemObject.GetComponent<ChatEmotionItem>();
                if (emotionItem != null)
                {
                    // The name is zero-padded to two digits, e.g. index 7 gives "#07".
                    emotionItem.emotionName = string.Format("#{0:00}", i);
                    emotionItem.guiEmotion = this;
                }
            }
        }
    }

    public void OnClose()
    {
        this.gameObject.SetActive(false);
    }
}
