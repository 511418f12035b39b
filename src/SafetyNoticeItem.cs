/*
 * One row of a safety notice list that renders either a notice or a date separator, depending on
 * the state AppManager's safetyNoticeData gives for its index. Notice rows choose read or unread
 * widgets from the notice's State. They fill those widgets either from string-table templates
 * chosen by NotifyType or from the notice's own title and content. Separator rows hide the notice
 * widgets, show a date label and shrink the row. A click on an unread notice marks it read and
 * redraws the row and the top panel indicator, and any notice click opens the notice detail dialog
 * for its timestamp.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
public class SafetyNoticeItem:MonoBehaviour,IPointerClickHandler {
	
	/// <summary>
	/// Widgets on the read panel; each has a _UnRead twin on the unread panel, and Flush fills both
	/// sets so either panel can be shown.
	/// </summary>
	public Text mTitle;
	public Text mText;
	public Text mTimeTitle;
	public Image mTextIco;
    public Text TimeSplite;
	public Image mImgSafety;
	public Image mImgGeneral;
	
	public Text mTitle_UnRead;
	public Text mText_UnRead;
	public Text mTimeTitle_UnRead;
	public Image mTextIco_UnRead;
    public Text TimeSplite_UnRead;
	public Image mImgSafety_UnRead;
	public Image mImgGeneral_UnRead;

	/// <summary>
	/// Parents of the two widget sets; on notice rows Flush activates one and hides the other.
	/// </summary>
	public Transform tfReadPanel;
	public Transform tfUnReadPanel;

	/// <summary>
	/// Optional components on this object, looked up in Awake; FlushState skips any that are
	/// missing.
	/// </summary>
	Selectable selectable;
    LayoutElement element;
	Image selectImage;
    

	/// <summary>
	/// Position of this row in safetyNoticeData, set by ScrollCellIndex and read by Flush and
	/// OnPointerClick.
	/// </summary>
	private int mIndex;
	/// <summary>
	/// Read flag of the shown notice as last set by Flush; OnPointerClick uses it to mark only
	/// unread notices.
	/// </summary>
	private	bool mbRead;
	public void Awake()
	{
		// Caches the components that FlushState toggles, so they are looked up once per row.
		selectable = GetComponent<Selectable>();
        element = GetComponent<LayoutElement>();
		selectImage = GetComponent <Image>();
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		Debug.Log( mIndex);
		// The entry is looked up again at click time, so the action follows the current data for
		// this index.
		TimeAndData aTimeDate = AppManager.Instance.safetyNoticeData.GetStateByIndex(mIndex);
		// Separator rows, whose state is nonzero, ignore clicks.
		if(aTimeDate.state == 0)
		{
			if(!mbRead)
			{
                // Flush runs after the state change so the row redraws from the updated notice,
                // and then the top panel notice indicator is refreshed.
                AppManager.Instance.safetyNoticeData.ModifyStateByTimeStamp(aTimeDate.timeStamp);
                Flush ();
                AppLogic.MainScene.Common.GuiMainTopPanel.FlashNoticeState();
			}
            // The timestamp is passed as a string in infos and identifies the notice for the
            // detail dialog, which opens for read and unread notices alike.
            CppMsg.CppMsgStrInfo cppMsg = new CppMsg.CppMsgStrInfo();
            cppMsg.infos.Add(aTimeDate.timeStamp.ToString());
			AppLogic.AppMainScene.ShowAppCommonDlg(AppLogic.AppMainScene.EnumSubDlgAppCommon.NoticeInfoDlg ,cppMsg ,AppLogic.AppMainScene.EnumSubDlgAppCommon.SafetyNoticeDlg,false);
		}
		
	}
    /// <summary>
    /// mIndex must be set before Flush, which reads it; the GameObject is renamed after the index,
    /// for example Cell 3.
    /// </summary>
    void ScrollCellIndex(int idx)
    {
		mIndex = idx;
        gameObject.name = "Cell " + idx.ToString();

        Flush ();
    }

    /// <summary>
    /// Redraws the row from the data at mIndex; runs when the index is assigned and again after a
    /// click changes the notice state.
    /// </summary>
    public void Flush()
    {
		TimeAndData aTimeDate = AppManager.Instance.safetyNoticeData.GetStateByIndex(mIndex);

        // Entries with state 0 are notices looked up by timestamp; any other state makes this row
        // a date separator.
        if (aTimeDate.state == 0)
        {
            // Turns the notice widgets back on at full row height, undoing a separator layout this
            // object may have had before.
            FlushState(false);
			SafetyNotice item = AppManager.Instance.safetyNoticeData.GetSafetyNoticeByTimeStamp(aTimeDate.timeStamp);
			// When no notice matches the timestamp, the row keeps whatever text and panel it
			// already had.
			if(item != null)
			{
				// State 0 means unread and 1 means read; any other value leaves mbRead as it was.
				if(item.State == 0)
				{
					mbRead = false;
				}
				else if(item.State == 1)
				{
					mbRead = true;
				}
                tfReadPanel.gameObject.SetActive(mbRead);
                tfUnReadPanel.gameObject.SetActive(!mbRead);
				// Notices with NewNotice other than 1 are built from string-table templates by
				// type; NewNotice 1 uses the notice's own title and content.
				if(item.NewNotice != 1)
				{
					// The time shows as 24-hour hours and minutes and is copied to the unread
					// twin.
					mTimeTitle.text = Base.TimeStamp.StampToDateTime(item.TimeStamp).ToString("HH:mm");
					mTimeTitle_UnRead.text = mTimeTitle.text;
					string language="";
					// Shows the safety icon and hides the general one on both panels.
					mImgSafety.gameObject.SetActive(true);
					mImgSafety_UnRead.gameObject.SetActive(true);
					mImgGeneral.gameObject.SetActive(false);
					mImgGeneral_UnRead.gameObject.SetActive(false);
					// Each case picks a title template by read state, read id first and unread id
					// second, and a body template filled with the formatted passport, Param or
					// both; a NotifyType with no case leaves the previous title and body in place.
					switch((SafetyNoticeType)item.NotifyType)
					{
					case SafetyNoticeType.NotifyType_Offline:
						// Offline notices put only Param into the body.
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30040:(uint)30045),language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30016),item.Param);
						break;
					// Bind, UBind, Replay and UnbindFromWeb share one title pair, and their bodies
					// take the passport and then Param.
					case SafetyNoticeType.NotifyType_Bind:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30041:(uint)30046),language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30018),AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport),item.Param);
						break;
					case SafetyNoticeType.NotifyType_UBind:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30041:(uint)30046),language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30020),AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport),item.Param);
						break;
					// The lock and unlock cases, AutoUnlockGame included, share one title pair and
					// put only the passport into the body.
					case SafetyNoticeType.NotifyType_lockGame:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30043:(uint)30048),language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30031),AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
					case SafetyNoticeType.NotifyType_lockLogin:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30043:(uint)30048),language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30032),AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
					case SafetyNoticeType.NotifyType_UnlockGame:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30043:(uint)30048),language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30033),AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
					case SafetyNoticeType.NotifyType_UnlockLogin:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30043:(uint)30048),language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30034),AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
					// Replay reuses the Bind body template.
					case SafetyNoticeType.NotifyType_Replay:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30041:(uint)30046),language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30018),AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport),item.Param);
						break;
					// Email, question and secure phone changes share one title pair.
					case SafetyNoticeType.NotifyType_SetEmail:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30042:(uint)30047), language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30022), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
					case SafetyNoticeType.NotifyType_SetQuestion:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30042:(uint)30047), language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30023), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
					case SafetyNoticeType.NotifyType_ChangeSecurePhoneApplay:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30042:(uint)30047), language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30024), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
					case SafetyNoticeType.NotifyType_ChangeSecurePhone:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30042:(uint)30047), language);
						// ChangeSecurePhone formats Param rather than the passport.
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30025), item.Param);
						break;
					case SafetyNoticeType.NotifyType_ChangeEmail:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30042:(uint)30047), language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30026), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
					case SafetyNoticeType.NotifyType_ChangeQuetion:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30042:(uint)30047), language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30027), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
					// Password changes have their own title pair.
					case SafetyNoticeType.NotifyType_ChangePassword:
						mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30044:(uint)30049), language);
						mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30028), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
						break;
                    case SafetyNoticeType.NotifyType_AutoUnlockGame:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead ? (uint)30043:(uint)30048), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30030), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
                        break;
                    // Uses the same title and body templates as UBind.
                    case SafetyNoticeType.NotifyType_UnbindFromWeb:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(mbRead?(uint)30041:(uint)30046),language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30020),AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport),item.Param);
                        break;

					// Appeal and reset cases use one title for both read states, and only the body
					// template differs.
					case SafetyNoticeType.NotifyType_ForgetPwdAppeal:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510),language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30500), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					case SafetyNoticeType.NotifyType_ResetBelongAttr:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30501), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					case SafetyNoticeType.NotifyType_ResetAdultAttr:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30502), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					case SafetyNoticeType.NotifyType_ResetPayPwd:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30503), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					case SafetyNoticeType.NotifyType_ClearStorageLockAppeal:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30504), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					case SafetyNoticeType.NotifyType_UnfreezeRole:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30505), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					case SafetyNoticeType.NotifyType_LostEquipAppeal:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30506), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					case SafetyNoticeType.NotifyType_GetBackEquipAppeal:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30507), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					case SafetyNoticeType.NotifyType_BanRoleAppeal:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30508), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					case SafetyNoticeType.NotifyType_UnbanRoleAppeal:
                        mTitle.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30510), language);
                        mText.text = string.Format(Singleton<GameContents>.Instance.strDefConfig.GetStrById(30509), AppLogic.MainScene.Passport.PassportInfoMgr.TransForShow(item.Passport));
					break;
					}
					// The unread twins are filled only while unread, when the unread panel is the
					// one shown.
					if(!mbRead)
					{
						mTitle_UnRead.text = mTitle.text;
						mText_UnRead.text = mText.text;
					}
					// Returns here so the copy after the if/else is not run a second time.
					return ;
				}
				else
				{
					// General notices switch to the general icon and show their own title and
					// content.
					mImgSafety.gameObject.SetActive(false);
					mImgSafety_UnRead.gameObject.SetActive(false);
					mImgGeneral.gameObject.SetActive(true);
					mImgGeneral_UnRead.gameObject.SetActive(true);


                    mTimeTitle.text = Base.TimeStamp.StampToDateTime(item.TimeStamp).ToString("HH:mm");
                    mTimeTitle_UnRead.text = mTimeTitle.text;

					mTitle.text = item.title;
					mText.text = item.content;
				}

				if(!mbRead)
				{
					mTitle_UnRead.text = mTitle.text;
					mText_UnRead.text = mText.text;
				}
			}



        }
        else
        {
            // Separator rows always use the unread panel, where TimeSplite_UnRead carries the
            // date.
            tfReadPanel.gameObject.SetActive(false);
            tfUnReadPanel.gameObject.SetActive(true);
            FlushState(true);
			int timestamp = aTimeDate.timeStamp;
			// The int stamp goes through its string form before conversion.
			DateTime dateTime = Base.TimeStamp.StampToDateTime(timestamp.ToString ());
			// Compares calendar dates with the local clock: today's and yesterday's dates get
			// fixed labels, and older ones use the yyyy/M/d form with a trailing space.
			if (dateTime.Date == System.DateTime.Now.Date) 
			{
				TimeSplite_UnRead.text = "今天";
			} 
			else if (dateTime.Date == System.DateTime.Now.Date.AddDays (-1)) 
			{
				TimeSplite_UnRead.text = "昨天";
			} 
			else 
			{
				TimeSplite_UnRead.text = Base.TimeStamp.StampToDateTime(aTimeDate.timeStamp.ToString()).ToString("yyyy/M/d ");
			}

        }

    }

    /// <summary>
    /// bTimeSplit true sets up a separator, with notice widgets off, split labels on, the row not
    /// interactive and 74 high; false reverses all of this and makes the row 134 high.
    /// </summary>
    void FlushState(bool bTimeSplit)
    {
        //Read
        mTitle.enabled = !bTimeSplit;
        mText.enabled = !bTimeSplit;
        mTimeTitle.enabled = !bTimeSplit;
        mTextIco.enabled = !bTimeSplit;
        mImgSafety.enabled = !bTimeSplit;
        mImgGeneral.enabled = !bTimeSplit;
        TimeSplite.enabled = bTimeSplit;

        //UnRead
        mTitle_UnRead.enabled = !bTimeSplit;
        mText_UnRead.enabled = !bTimeSplit;
        mTimeTitle_UnRead.enabled = !bTimeSplit;
        mTextIco_UnRead.enabled = !bTimeSplit;
        mImgSafety_UnRead.enabled = !bTimeSplit;
        mImgGeneral_UnRead.enabled = !bTimeSplit;
        TimeSplite_UnRead.enabled = bTimeSplit;
        
        // The row is interactive only as a notice, so separators cannot be selected.
        if(selectable != null)
        {
            selectable.interactable = !bTimeSplit;
        }
		if(selectImage != null)
		{
			selectImage.enabled = !bTimeSplit;
		}
        if (element != null)
        {
            // The heights apply through the LayoutElement, so the parent layout gives separators a
            // shorter row.
            if (bTimeSplit)
            {
                element.preferredHeight = 74;
            }
            else
            {
                element.preferredHeight = 134;
            }
        }
    }
}
