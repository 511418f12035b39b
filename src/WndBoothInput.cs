/*
 * A box whose owner sets two callbacks: OK passes on the typed number, and close hides the box and
 * then tells the owner.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>The input of a booth number, for a pigeon's link.</summary>
public class WndBoothInput : MonoBehaviour
{
    public UnityAction<string> setTextAction;
    public UnityAction closeAction;
    public InputField inputNumber;

    public void Flush()
    {
        // When the box is hidden, the field keeps its text.
        if (!gameObject.activeSelf)
        {
            return;
        }

        inputNumber.text = "";
    }

    public void BtnOk()
    {
        // The box stays open, and the text is passed on as typed, even when empty.
        if (setTextAction != null)
        {
            setTextAction.Invoke(inputNumber.text);
        }
    }

    public void BtnClose()
    {
        // Hidden before closeAction runs, so the callback already sees the box as inactive.
        gameObject.SetActive(false);
        if (closeAction != null)
        {
            closeAction.Invoke();
        }
    }
}
