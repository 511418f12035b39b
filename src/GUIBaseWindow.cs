using UnityEngine;
using CppMsg;

/// <summary>
/// Base of every window that AppLogic.AppMainScene shows: one instance per window member, shown
/// with Init then Flush, left with Leave.
/// </summary>
public class GUIBaseWindow : MonoBehaviour
{
    /// <summary>
    /// Called each time the window is shown; bIsReturn is true when it is shown again by a return.
    /// </summary>
    public virtual void Init(CppMsgStrInfo initInfo, bool bIsReturn)
    {
    }

    /// <summary>
    /// Refreshes what the window shows; called after Init.
    /// </summary>
    public virtual void Flush()
    {
    }

    /// <summary>
    /// Called on the window being left, before it is hidden.
    /// </summary>
    public virtual void Leave()
    {
    }

    /// <summary>
    /// Goes back to the window remembered as this one's return target.
    /// </summary>
    public virtual void BtnReturnClick()
    {
        AppLogic.AppMainScene.ReturnFrom(this);
    }

    protected virtual void OnUpdate()
    {
    }

    void Update()
    {
        OnUpdate();
    }
}
