/*
 * Two Unity UI components live here: WndEquipQuality shows one of three quality labels for an
 * item, and WndPigeonSend runs the pigeon message input. In WndPigeonSend, a toggle bar opens
 * item, pet, enemy, booth and emotion pickers. A pick appends text to the input field and
 * registers one link sign with the shared pigeonSend data. Update mirrors the visible field text
 * into m_TxtCopy with that sign coloured. BtnSend checks cost, length and level, builds the
 * outgoing text with a link tag, stores it in m_oldText and asks for confirmation; OnSendPiegon
 * then sends it. Awake wires every picker callback and subscribes the network listener that
 * OnDestroy removes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text;
using MyGUI;
using MyGUI.CommonDlg;
using Network.StructMsg;

using ProtoTable;

// 装备品质显示界面
public class WndEquipQuality : MonoBehaviour
{
	public Text		TxtShangpin;
	public Text		TxtJingpin;
	public Text		TxtJipin;
	
	/// <summary>
	/// Hides all three labels first, then shows at most one. A null item, an unidentified item, or
	/// a quality other than the three listed leaves every label hidden.
	/// </summary>
	public void FlushItem(Item pItem)
	{
		TxtShangpin.gameObject.SetActive(false);
		TxtJingpin.gameObject.SetActive(false);
		TxtJipin.gameObject.SetActive(false);

		bool bNotIdent = pItem != null && pItem.TestStatus(eItemStatus._ITEM_STATUS_NOT_IDENT);
		if (pItem != null && bNotIdent == false)
		{
			switch(pItem.GetQuality())
			{
				case (int)EQUIP_QUALITY.EQ_QUALITY_PRIME:
				{
					TxtShangpin.gameObject.SetActive(true);
				}
				break;

				case (int)EQUIP_QUALITY.EQ_QUALITY_PERFECT:
				{
					TxtJingpin.gameObject.SetActive(true);
				}
				break;

				case (int)EQUIP_QUALITY.EQ_QUALITY_ULTIMATE:
				{
					TxtJipin.gameObject.SetActive(true);
				}
				break;
			}
		}
	}
}
// 鸽子界面输入框
public class WndPigeonSend : MonoBehaviour, IPointerClickHandler
{
	/// <summary>
	/// Picker panels whose callbacks Awake points back at this window; each Open* handler shows one
	/// of them and hides the rest.
	/// </summary>
	public MyItemPackage myItemPackage;
	public MyPetPackage myPetPackage;
	public WndEnemy wndEnemy;
	public WndBoothInput wndBoothInput;
    public GUIEmotion wndEmotion;
	public InputField inputField;
	public Text		mTxtTip;

	/// <summary>
	/// Count of link texts appended by AddInfoText; it is reset to zero only inside AddInfoText,
	/// when the registered sign no longer appears in the field.
	/// </summary>
	private int m_nInfoAmount = 0;
	/// <summary>
	/// Holds the final outgoing text built by BtnSend; OnSendPiegon sends whatever is stored here
	/// once the dialog is confirmed.
	/// </summary>
	private string m_oldText = string.Empty;

	public ToggleGroup toggles;
	public Toggle togPet;
	public Toggle togItem;
	public Toggle togEnemy;
	public Toggle togBooth;
    public Toggle togEmotion;

	/// <summary>
	/// Shared pigeon state from the hero data pool, read afresh on each access.
	/// </summary>
	PigeonSend pigeonSend { get { return Singleton<GameManager>.Instance.heroDataPool.pigeonSend; } }

	/// <summary>
	/// Wires the selection, text, emotion and close callbacks before any picker is shown, hides all
	/// pickers and toggles, installs the input validator and subscribes FlushNetwork.
	/// </summary>
	public void Awake()
	{
		myItemPackage.onSelectAction = SelectAction;
		myPetPackage.onSelectAction = SelectAction;
		wndEnemy.onSelectAction = SelectAction;
		wndBoothInput.setTextAction = SetTextAction;
        wndEmotion.delegateAction = EmotionCallBack;
		wndBoothInput.closeAction = BoothClose;

		myItemPackage.gameObject.SetActive(false);
		myPetPackage.gameObject.SetActive(false);
		wndEnemy.gameObject.SetActive(false);
		wndBoothInput.gameObject.SetActive(false);
        wndEmotion.gameObject.SetActive(false);
		CloseTogs();

		inputField.onValidateInput = OnValidateInput;
		m_oldText = string.Empty;
		m_TxtCopy.text = "";
		MessageHelper.AddListener<int>(MessageName.WndPigeonSend, FlushNetwork);
	}

	void OnDestroy()
	{
		MessageHelper.RemoveListener<int>(MessageName.WndPigeonSend, FlushNetwork);
	}

	#region txtCopy
	/// <summary>
	/// Last text mirrored into m_TxtCopy; Update compares the field's rendered text with it to skip
	/// rebuilding when nothing changed.
	/// </summary>
	string m_strCopy = "";
	public Text m_TxtCopy;
	public void Update()
	{
		// While the field has focus the toggle bar and pickers are hidden every frame, so they
		// stay up only while focus is elsewhere.
		if (inputField.isFocused)
		{
			CloseTogs();
		}
		// Runs only when the rendered text differs from the cached copy. m_TxtCopy mirrors what
		// the field shows, with the one link sign recoloured. m_strCopy is reassigned below to that
		// rebuilt plain text, so the check compares against what was last mirrored.
		if (m_strCopy != inputField.textComponent.text)
		{
			string txt = "";
			string strText = inputField.text;
			m_strCopy = inputField.textComponent.text;
			SIGN_INFO info = pigeonSend.GetPigeonSignInfo();
			if (info != null) 
			{
				int index = strText.IndexOf(info.strSign);
				if (index != -1) 
				{
					string strBefore = strText.Substring(0, index);
					string strAfter = strText.Substring(index + info.strSign.Length);
					// nShownLen is the visible text length and nAfterLen the length after the sign. When the
					// field scrolls, the start of the text is cut off. The visible length tells
					// how much of the sign and the text before it still shows.
					int nShownLen = m_strCopy.Length;
					int nAfterLen = strAfter.Length;
					// All visible characters come after the sign, so the sign has scrolled out of
					// view and the rendered text is mirrored without colouring.
					if (nAfterLen >= nShownLen)
					{
						m_TxtCopy.text = m_strCopy;
					}
					else
					{
						// nShownBefore is how many visible characters fall before strAfter. If it is no more
						// than the sign length, only the tail of the sign shows. For example, a
						// sign of 6 characters with nShownBefore 4 shows the sign from index 2 on.
						int nShownBefore = nShownLen - nAfterLen;
						int nSignLen = info.strSign.Length;
						if(nShownBefore <= nSignLen)
						{
							txt = info.strSign.Substring(nSignLen-nShownBefore);
							m_strCopy = txt;

							txt = string.Format("<color=#0099FFFF>{0}</color>", txt);
							txt += strAfter;
							m_strCopy += strAfter;
						}
						else
						{
							// The sign shows whole here, so nShownBefore - nSignLen characters of strBefore are
							// visible. For example, strBefore of length 10 with nShownBefore 8 and nSignLen 6 keeps
							// strBefore from index 8. The range check leaves txt empty when the
							// difference is out of bounds.
							int iDiff = strBefore.Length - (nShownBefore-nSignLen);
							if (iDiff >= 0 && iDiff <= strBefore.Length)
							{
								txt = strBefore.Substring(iDiff);
							}
							m_strCopy = txt;

							strText = string.Format("<color=#0099FFFF>{0}</color>", info.strSign);
							txt += strText;
							m_strCopy += info.strSign;
							txt += strAfter;
							m_strCopy += strAfter;
						}
						m_TxtCopy.text = txt;
					}
				}
				else
				{
					// With no sign in the field, or no sign registered below, the rendered text is
					// mirrored unchanged.
					m_TxtCopy.text = m_strCopy;
				}
			}
			else
			{
				m_TxtCopy.text = m_strCopy;
			}
		}
	}
	#endregion

	/// <summary>
	/// Hides every picker and clears the tip. The field is emptied only when pigeonSend.m_bInit is
	/// set, and the flag is then cleared so a reopen keeps the draft unless the flag is set again.
	/// Focus returns to the field.
	/// </summary>
	public void Reset()
	{
		myItemPackage.gameObject.SetActive(false);
		myPetPackage.gameObject.SetActive(false);
		wndEnemy.gameObject.SetActive(false);
		wndBoothInput.gameObject.SetActive(false);
        wndEmotion.gameObject.SetActive(false);
		mTxtTip.text = "";
		if (pigeonSend.m_bInit)
		{
			inputField.text = "";
			pigeonSend.m_bInit = false;
		}

		inputField.ActivateInputField();
	}
	
    /// <summary>
    /// Closing the booth input returns focus to the message field.
    /// </summary>
    void BoothClose()
    {
        inputField.ActivateInputField();
    }

	/// <summary>
	/// togPet's active state stands for the whole toggle bar: when it is hidden the method returns
	/// at once, otherwise every picker and every toggle is hidden.
	/// </summary>
	void CloseTogs()
	{
		// 如果有一个togglebtn开启，就代表有一个tog开启
		if (togPet.gameObject.activeSelf)
		{
			togPet.gameObject.SetActive(false);
			myItemPackage.gameObject.SetActive(false);
			myPetPackage.gameObject.SetActive(false);
			wndEnemy.gameObject.SetActive(false);
			wndBoothInput.gameObject.SetActive(false);
            wndEmotion.gameObject.SetActive(false);
		}
		else
		{
			return;
		}

		if (togItem.gameObject.activeSelf)
		{
			togItem.gameObject.SetActive(false);
		}

		if (togEnemy.gameObject.activeSelf)
		{
			togEnemy.gameObject.SetActive(false);
		}

		if (togBooth.gameObject.activeSelf)
		{
			togBooth.gameObject.SetActive(false);
		}

        if (togEmotion.gameObject.activeSelf)
		{
			togEmotion.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Keyed on togPet like CloseTogs: if the bar is already shown nothing changes. Otherwise it
	/// shows the bar, forces the pet toggle on through ResetTogs and opens the pet panel, so the
	/// pet picker is the one shown first.
	/// </summary>
	public void OpenTogs()
	{
		if(!togPet.gameObject.activeSelf)
		{
			togPet.gameObject.SetActive(true);
			ResetTogs();
			OpenPet(togPet.isOn);
		}
		else
		{
			return;
		}
		
		if(!togItem.gameObject.activeSelf)
		{
			togItem.gameObject.SetActive(true);
		}
		if(!togEnemy.gameObject.activeSelf)
		{
			togEnemy.gameObject.SetActive(true);
		}
		if(!togBooth.gameObject.activeSelf)
		{
			togBooth.gameObject.SetActive(true);
		}
        if(!togEmotion.gameObject.activeSelf)
		{
			togEmotion.gameObject.SetActive(true);
		}
	}

	void ResetTogs()
	{
		togPet.isOn = true;
		togItem.isOn = false;
		togEnemy.isOn = false;
		togBooth.isOn = false;
        togEmotion.isOn = false;
	}

	/// <summary>
	/// Shows the window if needed, then runs Reset before Flush so the pickers are hidden before
	/// their contents and the tip are refreshed.
	/// </summary>
	public void OpenDialg()
	{
		if( ! base.gameObject.activeInHierarchy)
			base.gameObject.SetActive(true);
		Reset();
		Flush();
	}

	public void CloseDialg()
	{
		if( base.gameObject.activeInHierarchy)
			base.gameObject.SetActive(false);
	}

	/// <summary>
	/// Refreshes each assigned picker except the emotion panel, then updates the cost tip.
	/// </summary>
	void Flush()
	{
		if(myItemPackage != null)
		{
			myItemPackage.Flush();
		}

		if(myPetPackage != null)
		{
			myPetPackage.Flush();
		}

		if(wndEnemy != null)
		{
			wndEnemy.Flush();
		}

		if(wndBoothInput != null)
		{
			wndBoothInput.Flush();
		}
		FlushCur();
	}

	/// <summary>
	/// Shared selection callback for the item, pet and enemy pickers, handled in that order by
	/// checking which panel is active. For each, AddInfoText appends the text and, only if it
	/// succeeds, the sign is registered with pigeonSend with its type, id, text and colour. The
	/// panel then hides and focus returns to the field even when appending failed.
	/// </summary>
	void SelectAction()
	{
		if(myItemPackage.gameObject.activeInHierarchy)
		{
			Item pItem = myItemPackage.GetCurrentItem();
			if( pItem != null ) 
			{
				// Default colour is white; identified equipment replaces it with its quality
				// colour.
				int nColor = 0x0FFFFFF;
				string pszInfo = "";

                bool bNotIdent = pItem.TestStatus(eItemStatus._ITEM_STATUS_NOT_IDENT);
                // Identified equipment builds its text from quality name, divine bonus and
                // enhancement; an item with addition 7 gets "(+7)" appended. Anything else uses
                // MonsterName.
                if (bNotIdent == false && pItem.IsEquipment())
				{
					pszInfo = pItem.GetQualityName(true, false, false);
					nColor = pItem.GetQualityColorValue(pItem.GetQuality());

					// 神佑
					if (pItem.GetGodAddition() > 0)
					{
						pszInfo += pItem.GetGodAdditionStr();
					}

					// ------装备 +7-------
					if(pItem.GetAddition() > 0)
					{
						pszInfo += string.Format("(+{0})", pItem.GetAddition());
					}
				}
				else
				{
					pszInfo = pItem.MonsterName;
				}

				if (pItem.IsSystemPresent() || pItem.IsCreditBuyItem())
				{
					pszInfo += ND.GET_STR(30520);
				}

				if (AddInfoText(pszInfo))
				{
					pigeonSend.AddPigeonSignInfo(PIGEON_MSG_INFO_TYPE.PIGEON_ITEM_INFO, (int)pItem.m_id, pszInfo, nColor, true);
				}

				myItemPackage.gameObject.SetActive(false);
				inputField.ActivateInputField();
			}
		}

		if(myPetPackage.gameObject.activeInHierarchy)
		{
			Item pPet = myPetPackage.GetCurrentItem();
			if( pPet != null ) 
			{
				int nColor = 0x0FFFFFF;
				string pszInfo = "";
				string szFirst = "";
				// DynamicRank 1 switches the link colour to 0xFFC71A and adds an extra label after
				// the quality name inside the brackets.
				if(pPet.DynamicRank == 1)
				{
					nColor = 0xFFC71A;
					szFirst = ND.GET_STR(30521);
				}
				
				pszInfo = string.Format("{0}({1}{2})", pPet.GetMonsterName(), pPet.GetMonsterQualityLevName(), szFirst);
				
				if(AddInfoText(pszInfo))
				{
					pigeonSend.AddPigeonSignInfo(PIGEON_MSG_INFO_TYPE.PIGEON_MONSTER_INFO, (int)pPet.m_id, pszInfo, nColor, true);
				}
				
				myPetPackage.gameObject.SetActive(false);
				inputField.ActivateInputField();
			}
		}

		if(wndEnemy.gameObject.activeInHierarchy)
		{
			GameLogic.LogicObj.SocialDataBase pEnemy = wndEnemy.GetCurrent();
			if(pEnemy != null)
			{
				// Enemy links are always red and carry the enemy's id and name.
				int nColor = 0xFF0000;
				string pszInfo = pEnemy.szName;

				if(AddInfoText(pszInfo))
				{
					pigeonSend.AddPigeonSignInfo(PIGEON_MSG_INFO_TYPE.PIGEON_ENEMY_INFO, (int)pEnemy.id, pEnemy.szName, nColor, true);
				}
				
				wndEnemy.gameObject.SetActive(false);
				inputField.ActivateInputField();
			}
		}
	}

	/// <summary>
	/// Appends an emotion code only if the GB2312 byte total stays within 80. GB2312 counts ASCII
	/// as one byte and Chinese characters as two, so 30 Chinese characters (60 bytes) leave room
	/// for a code of up to 20 bytes. It does not change m_nInfoAmount.
	/// </summary>
	public void EmotionCallBack(string text)
	{
        byte[] textBytes = Encoding.GetEncoding("GB2312").GetBytes(text);
        byte[] fieldBytes = Encoding.GetEncoding("GB2312").GetBytes(inputField.text);
        int nTextLen = textBytes.Length;
        int nFieldLen = fieldBytes.Length;
        if (nTextLen + nFieldLen <= 80)
        {
            inputField.text += text;
            inputField.ActivateInputField();
        }
        else
        {
            ND.AddMsg3(30525);
        }
	}

	/// <summary>
	/// Booth numbers must be 0 to 98 inclusive. Empty text or an out-of-range number shows a
	/// message and returns without refocusing. A valid number with no navigation info adds nothing
	/// but still refocuses the field.
	/// </summary>
	public void SetTextAction(string text)
	{
		if(string.IsNullOrEmpty(text))
		{
            ND.AddMsg3(30522);
			return;
		}

		int nBooth = System.Convert.ToInt32(text);
		if(nBooth < 0 || nBooth > 98)
		{
            ND.AddMsg3(30523);
			return;
		}
		
		MyGameData.BoothNavigateInfo info = Singleton<GameManager>.Instance.myGameData.GetBoothNavigateInfoByIndex(nBooth);
		if(info != null)
		{
			int nColor = 0x0FFFFFF;
			string pszInfo = string.Format(ND.GET_STR(30524), nBooth);

			if(AddInfoText(pszInfo))
			{
				pigeonSend.AddPigeonSignInfo(PIGEON_MSG_INFO_TYPE.PIGEON_BOOTH_INFO, nBooth, pszInfo, nColor, true);
			}
		}
		
		inputField.ActivateInputField();
	}

	public void OpenPet(bool bOn)
	{
		if(bOn)
		{
			myItemPackage.gameObject.SetActive(false);
			myPetPackage.gameObject.SetActive(true);
			wndEnemy.gameObject.SetActive(false);
			wndBoothInput.gameObject.SetActive(false);
            wndEmotion.gameObject.SetActive(false);
			Flush();
		}
	}

	public void OpenItem(bool bOn)
	{
		if(bOn)
		{
			myItemPackage.gameObject.SetActive(true);
			myPetPackage.gameObject.SetActive(false);
			wndEnemy.gameObject.SetActive(false);
			wndBoothInput.gameObject.SetActive(false);
            wndEmotion.gameObject.SetActive(false);
			Flush();
		}
	}

	public void OpenEnemy(bool bOn)
	{
		if(bOn)
		{
			myItemPackage.gameObject.SetActive(false);
			myPetPackage.gameObject.SetActive(false);
			wndEnemy.gameObject.SetActive(true);
			wndBoothInput.gameObject.SetActive(false);
            wndEmotion.gameObject.SetActive(false);
			Flush();
		}
	}

	public void OpenBooth(bool bOn)
	{
		if(bOn)
		{
			myItemPackage.gameObject.SetActive(false);
			myPetPackage.gameObject.SetActive(false);
			wndEnemy.gameObject.SetActive(false);
			wndBoothInput.gameObject.SetActive(true);
            wndEmotion.gameObject.SetActive(false);
			Flush();
		}
	}

    public void OpenEmotion(bool bOn)
    {
        if (bOn)
        {
            myItemPackage.gameObject.SetActive(false);
            myPetPackage.gameObject.SetActive(false);
            wndEnemy.gameObject.SetActive(false);
            wndBoothInput.gameObject.SetActive(false);
            wndEmotion.gameObject.SetActive(true);
            Flush();
        }
    }

	private char OnValidateInput(string text, int charIndex, char addedChar)
	{
        // This returns (char)0 to reject the character. Characters that IsChatTextCharacter reports
        // false for are dropped.
        if (ChatLogic.IsChatTextCharacter(addedChar) == false) return (char)0;
        // The byte count is of the text before addedChar is inserted; once it reaches 80 bytes
        // every further character is refused with a message.
        byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(text);
        int nLen = bytes.Length;
        if (nLen < 80)
        {
            return addedChar;
        }
        else
        {
            ND.AddMsg3(30525);
        }
        return (char)0;
	}

	/// <summary>
	/// Allows one link per message. If one was added earlier, a new one is accepted only when the
	/// registered sign no longer appears in the field; the count and pigeonSend are cleared first
	/// in that case. Otherwise, including when no sign is registered, it refuses with a message.
	/// The combined GB2312 length must then be at most 80 bytes: 70 + 10 passes, 70 + 12 fails.
	/// </summary>
	private bool AddInfoText(string pszInfo)
	{
        string strText = inputField.text;
        if (m_nInfoAmount > 0)
        {
            bool bValid = false;
            SIGN_INFO info = pigeonSend.GetPigeonSignInfo();
            if (info != null)
            {
                int index = strText.IndexOf(info.strSign);
                if (index == -1) 
                {
                    m_nInfoAmount = 0;
                    pigeonSend.Clear();
                    bValid = true;
                }
            }
            if(!bValid)
            {
                ND.AddMsg3(30526);
                return false;
            }
        }

        byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(strText);
        byte[] infoBytes = Encoding.GetEncoding("GB2312").GetBytes(pszInfo);
        int nLen = bytes.Length;
        int nInfoLen = infoBytes.Length;
        if (nLen + nInfoLen <= 80)
        {
            m_nInfoAmount++;
            inputField.text = strText + pszInfo;
            return true;
        }
        else
        {
            ND.AddMsg3(30525);
        }

        return false;
	}

	/// <summary>
	/// Returns false when the registered sign appears a second time after the first, because
	/// BtnSend turns only the first occurrence into a link. No sign, or a single occurrence,
	/// passes.
	/// </summary>
	private bool CheckMsgInfo(string strMsg)
	{
		SIGN_INFO pInfo = pigeonSend.GetPigeonSignInfo();
		if(pInfo != null)
		{
			int index = strMsg.IndexOf(pInfo.strSign);
			if (index != -1) 
			{
				//检测标签
				string strAfter = strMsg.Substring(index + pInfo.strSign.Length);
				index = strAfter.IndexOf(pInfo.strSign);
				if (index != -1)
				{
                    ND.AddMsg3(30526);
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Checks affordability, non-empty text, at most 80 GB2312 bytes and no duplicated sign, then
	/// builds the message and checks level 50 or more. Each failure shows a message and returns.
	/// The built text is stored in m_oldText and sent only if the dialog returns Ok.
	/// </summary>
	public void BtnSend()
	{
		HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
        uint           dwVipLevel = hero.HeroUserInfo.dwVipLevel;
        // Below VIP 4 with no free sends: refuse when there are no token sends and m_EMoney is
        // under 5, or when both m_EMoney and m_TokenMoney are under 5. Token sends 2, m_EMoney 0,
        // m_TokenMoney 10 passes; the same with m_TokenMoney 3 fails.
        if (dwVipLevel < 4u)
        {
            int nFreeTimes = hero.pigeonSend.GetVipFreePigeonTimes();//免费的
            if (nFreeTimes <= 0)
            {
                int nTokenTimes = hero.pigeonSend.GetPigeonTimesByToken();//用绑定金的
                uint dwbindMoney = hero.m_EMoney;;
                uint dwnbindMoney = hero.m_TokenMoney;;
                if (nTokenTimes <= 0 && dwbindMoney < 5u)
                {
                    ND.AddMsg3(30527);
                    return;
                }
                else if (dwbindMoney < 5u && dwnbindMoney < 5u)
                {
                    ND.AddMsg3(30527);
                    return;
                }
            }
        }
        else
        {
            // At VIP 4 or above, the send is refused only when free sends are gone and both
            // balances are under 5.
            int nFreeTimes = hero.pigeonSend.GetVipFreePigeonTimes();
            uint dwbindMoney = hero.m_EMoney; ;
            uint dwnbindMoney = hero.m_TokenMoney; ;
            if (nFreeTimes <= 0 && dwbindMoney < 5u && dwnbindMoney < 5u)
            {
                ND.AddMsg3(30527);
                return;
            }
        }

		string strText = inputField.text;
		string strMsg = "";
		if(strText.Length <= 0)
		{
            ND.AddMsg3(30528);
			return;
		}

		byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(strText);
		int nLen = bytes.Length;
		if (nLen > 80)
		{
            ND.AddMsg3(30525);
			return;
		}

		if(!CheckMsgInfo(strText))
		{
			return;
		}

		// strNew is the outgoing text, where the first sign becomes a $[type data color sign]$
		// tag; strMsg is the dialog preview with the sign coloured instead.
		string strNew = "";
		SIGN_INFO pInfo = pigeonSend.GetPigeonSignInfo();
		if(pInfo != null)
		{
			int index = strText.IndexOf(pInfo.strSign);
			if(index != -1)
			{
				string strBefore = strText.Substring(0, index);
				string strAfter = strText.Substring(index + pInfo.strSign.Length);
				
				strNew = strBefore;
				strMsg = strBefore; 
				
				int color = pigeonSend.GetPigeonLinkColorType(pInfo.dwColor);
				string strLink = string.Format("$[{0} {1} {2} {3}]$", pInfo.nType, pInfo.dwData, color, pInfo.strSign);
				strNew += strLink;

				strMsg += string.Format("<color=#0099FFFF>{0}</color>", pInfo.strSign);
				strNew += strAfter;
				strMsg += strAfter;
			}
			else
			{
				strNew = strText;
				strMsg = strText;
			}
		}
		else
		{
			strNew = strText;
			strMsg = strText;
		}
		if(hero.HeroUserInfo.ucLevel < 50u)
		{
            ND.AddMsg3(30529);
			return;
		}

		string strWarning = strMsg;
		strWarning += "\n\n";
        // The dialog footer follows the payment order: free sends first, then token sends when
        // m_TokenMoney is at least 5, otherwise the last string.
        if (hero.pigeonSend.GetVipFreePigeonTimes() > 0)
		{
            strWarning += ND.GET_STR(30530);
		}
        else if(hero.pigeonSend.GetPigeonTimesByToken() > 0 && hero.m_TokenMoney >= 5u)
		{
            strWarning += ND.GET_STR(30531);
		}
		else
		{
            strWarning += ND.GET_STR(30532);
		}

		// The outgoing text is prefixed with the sender's id in the form "<[id]> " followed by
		// strNew.
		m_oldText = string.Format("<[{0}]> {1}", hero.HeroUserId, strNew);
        GuiCommonDlg.Instance.dlgOkCancel.ShowMsg(strWarning, OnSendPiegon, ND.GET_STR(10077), ND.GET_STR(30066), ND.GET_STR(30067));
	}

	/// <summary>
	/// On Ok the stored text is sent and the field emptied; any other result leaves the draft in
	/// place.
	/// </summary>
	void OnSendPiegon(GuiCommonDlg.EnumCommonDlgResult enumResult)
	{
		if (enumResult == GuiCommonDlg.EnumCommonDlgResult.Ok)
		{
			MsgName.SendPigeon(m_oldText);
			inputField.text = "";
		}
	}

	/// <summary>
	/// Listener for the WndPigeonSend message; while the window is inactive it does nothing,
	/// otherwise it refreshes the tip.
	/// </summary>
	public void FlushNetwork(int nType)
	{
		if(!gameObject.activeSelf)
			return;
		FlushCur();
	}

	/// <summary>
	/// Below VIP 4 the tip shows the remaining token sends through a format string; at VIP 4 and
	/// above it shows a fixed string.
	/// </summary>
	private void FlushCur()
	{
		HeroData hero = Singleton<GameManager>.Instance.heroDataPool;
        uint dwVipLevel = hero.HeroUserInfo.dwVipLevel;
        if (dwVipLevel < 4u)
        {
            mTxtTip.text = string.Format(ND.GET_STR(30533), hero.pigeonSend.GetPigeonTimesByToken());
        }
        else
        {
            mTxtTip.text = ND.GET_STR(30534);
        }
	}

    /// <summary>
    /// Any click that reaches this window closes an open emotion panel.
    /// </summary>
    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if(wndEmotion.gameObject.activeSelf)
        {
            wndEmotion.gameObject.SetActive(false);
        }
    }
}
