using System.Collections.Generic;
using GameLogic.LogicObj;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The list of the friends group: one line per friend with its online state; shown while the group
/// is expanded.
/// </summary>
public class SocialContactListGroupCtrler : MonoBehaviour
{
    public Text txtMembers;
    private List<Contact> m_Contacts = new List<Contact>();

    public void Add(Contact data)
    {
        m_Contacts.Add(data);
        Flush();
    }

    public void SetOnlineState(Contact data)
    {
        Contact contact = m_Contacts.Find(c => c.id == data.id);
        if (contact != null)
        {
            contact.bOnline = data.bOnline;
        }
        Flush();
    }

    public int GetTotalNum()
    {
        return m_Contacts.Count;
    }

    public int GetOnlineNum()
    {
        return m_Contacts.FindAll(c => c.bOnline).Count;
    }

    public void Show(bool bShow)
    {
        gameObject.SetActive(bShow);
    }

    public void ClearOldData()
    {
        m_Contacts.Clear();
        Flush();
    }

    private void Flush()
    {
        List<string> lines = m_Contacts.ConvertAll(c => string.Format(ND.GET_STR(c.bOnline ? 31230u : 31231u), c.szName));
        txtMembers.text = string.Join("\n", lines);
    }
}
