/*
 * Keeps a social group's members in the order they were added and redraws the whole text, one line
 * per member, after every change. Each subclass says which flag of its data type means online, and
 * how to copy that flag onto a stored member.
 */
using System.Collections.Generic;
using GameLogic.LogicObj;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The list of a social group: one line per member with its online state; shown while the group is
/// expanded.
/// </summary>
public abstract class SocialListGroupCtrler<T> : MonoBehaviour where T : SocialDataBase
{
    public Text txtMembers;
    /// <summary>
    /// Add does not check ids, so adding the same member twice shows it on two lines.
    /// </summary>
    private List<T> m_Members = new List<T>();

    protected abstract bool IsOnline(T data);

    protected abstract void CopyOnline(T member, T data);

    public void Add(T data)
    {
        m_Members.Add(data);
        Flush();
    }

    public void SetOnlineState(T data)
    {
        // Matched by id because data is a different object from the stored member. Only the first
        // match is updated, and an unknown id changes nothing, though the text is still redrawn.
        T member = m_Members.Find(m => m.id == data.id);
        if (member != null)
        {
            CopyOnline(member, data);
        }
        Flush();
    }

    public int GetTotalNum()
    {
        return m_Members.Count;
    }

    public int GetOnlineNum()
    {
        // Counts the members whose subclass flag reports them online.
        return m_Members.FindAll(IsOnline).Count;
    }

    public void Show(bool bShow)
    {
        gameObject.SetActive(bShow);
    }

    public void ClearOldData()
    {
        m_Members.Clear();
        Flush();
    }

    private void Flush()
    {
        // One string id formats online members and the other offline ones, each with the member's
        // name as {0}.
        List<string> lines = m_Members.ConvertAll(m => string.Format(ND.GET_STR(IsOnline(m) ? 31230u : 31231u), m.szName));
        txtMembers.text = string.Join("\n", lines);
    }
}

/// <summary>The list of the friends group.</summary>
public class SocialContactListGroupCtrler : SocialListGroupCtrler<Contact>
{
    protected override bool IsOnline(Contact data)
    {
        return data.bOnline;
    }

    protected override void CopyOnline(Contact member, Contact data)
    {
        member.bOnline = data.bOnline;
    }
}
