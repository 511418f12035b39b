using UnityEngine;
using UnityEngine.Events;

/// <summary>The input of a booth number, for a pigeon's link.</summary>
public class WndBoothInput : MonoBehaviour
{
    public UnityAction<string> setTextAction;
    public UnityAction closeAction;

    public void Flush()
    {
    }
}
