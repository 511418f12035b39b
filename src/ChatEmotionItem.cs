/// <summary>
/// One emoticon of the picker (GUIEmotion): choosing it hands its code ("#NN") to the picker's
/// delegateAction, which the chat window sets.
/// </summary>
public class ChatEmotionItem : UnityEngine.MonoBehaviour
{
    public string emotionName;

    // Set by the picker that made this item.
    [System.NonSerialized]
    public GUIEmotion guiEmotion;

    public void OnClick()
    {
        if (guiEmotion != null && guiEmotion.delegateAction != null)
        {
            guiEmotion.delegateAction(emotionName);
        }
    }
}
