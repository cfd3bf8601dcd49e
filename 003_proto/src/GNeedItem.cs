/*
 * Shows one resource row of a hire cost, where typeID 1 to 5 picks the icon, title and cost entry
 * to match the NeedResyType values food to sliver. Each update writes "needed/owned" into
 * lbl_Content, in red when the needed figure exceeds the owned amount. It also switches between
 * the done sprite and a button that opens the resource list, and stores the outcome in
 * EmployBarianMgr.IsResNeedAchieveGroup[typeID]. The row is recomputed when
 * EventSysteam.Rechange_EmploySelectValue supplies a new count and when an EID_MainMenuRefresh
 * resource refresh rereads the owned amount. Both subscriptions made in Awake are undone in
 * OnDestroy.
 */
using UnityEngine;

public class GNeedItem : MonoBehaviour
{
	public int typeID;
	public UISprite ICcon;
	public UILabel Title;
	public UILabel lbl_Content;
	public UISprite spr_GOk;
	public UIButton getButton;
	public UILabel getButtonLbl;
	
	public long my_HaveCount;
	public long Need_Count; 	// may be change
	
	
	
	public EmployBarianMgr.NeedResyType NeedResyType;
	
	/// <summary>
	/// Starts at 0, so before the first Rechange_EmploySelectValue call the required amount is 0
	/// times the cost, and any owned amount from 0 up counts as enough.
	/// </summary>
	private int  changeValue;
	
	public void Awake()
	{
		EventSysteam.Rechange_EmploySelectValue += Rechange_EmploySelectValueFunc;
		EventMgr.Instance.AddEventListener<int> (ECoreEventType.EID_MainMenuRefresh, OnRefreshResource);
	}

	public void OnDestroy()
	{
		EventSysteam.Rechange_EmploySelectValue -= Rechange_EmploySelectValueFunc;
		EventMgr.Instance.RemoveEventListener<int> (ECoreEventType.EID_MainMenuRefresh, OnRefreshResource);
	}

	private void Rechange_EmploySelectValueFunc(int value)
	{
		changeValue = value;
		UpdataLableShow();
	}

	public void AddButtonEvent()
	{
		// Assigning onClick replaces any handler set earlier; this class attaches no click handler
		// before this call.
		UIEventListener.Get(getButton).onClick = getButtonFunc;
	}

	private void getButtonFunc()
	{
		string ResType = string.Empty;
		if(typeID == 1)
		{
			ResType = Res_Type.food.ToString();
		}
		if(typeID == 2)
		{
			ResType = Res_Type.wood.ToString();
		}
		if(typeID == 3)
		{
			ResType = Res_Type.stone.ToString();
		}
		if(typeID == 4)
		{
			ResType = Res_Type.iron.ToString();
		}
		if(typeID == 5)
		{
			ResType = Res_Type.sliver.ToString();
		}

		// Any typeID outside 1 to 5 leaves ResType empty, and no page opens.
		if(ResType != string.Empty)
		{
			UIMgr.Instance.OpenWithString (EUIPage.UI_ResourseList, ResType);
		}
	}

	private void OnRefreshResource(CoreEvent<int> e)
	{
		// A row given None ignores refreshes and keeps its last owned amount.
		if(NeedResyType == EmployBarianMgr.NeedResyType.None)
			return;
		
		if(e.Data == (int)EventOwnerEnum.RESOURCE)
		{
			if(this.NeedResyType == EmployBarianMgr.NeedResyType.food)
			{
				my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_food.CurrentNum;
			}
			if(this.NeedResyType == EmployBarianMgr.NeedResyType.wood)
			{
				my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_wood.CurrentNum;
			}
			if(this.NeedResyType == EmployBarianMgr.NeedResyType.stone)
			{
				my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_stone.CurrentNum;
			}
			if(this.NeedResyType == EmployBarianMgr.NeedResyType.iron)
			{
				my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_iron.CurrentNum;
			}
			if(this.NeedResyType == EmployBarianMgr.NeedResyType.sliver)
			{
				my_HaveCount = DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_sliver.CurrentNum;
			}

			UpdataLableShow();
		}
	}
	
	
	/// <summary>
	/// Fills in the icon and title from typeID and compares the current Need_Count with what the
	/// player owns, setting the manager's achieve flag as UpdataLableShow does for the selected count.
	/// </summary>
	public void SetInfo(EmployBarianMgr.NeedResyType needResyType)
	{
		
		NeedResyType = needResyType;
		
		string spriteName= string.Empty;
		if(typeID == 1)
		{
			spriteName = "Need_Food";
			Title.text = I18N.T("45");
		}
		if(typeID == 2)
		{
			spriteName = "Need_Wood";
			Title.text = I18N.T("46");
		}
		if(typeID == 3)
		{
			spriteName = "Need_Stone";
			Title.text = I18N.T("47");
		}
		if(typeID == 4)
		{
			spriteName = "Need_Iron";
			Title.text = I18N.T("48");
		}
		if(typeID == 5)
		{
			spriteName = "Need_Silver";
			Title.text = I18N.T("49");
		}

		if(getButtonLbl)
		{
			getButtonLbl.text = I18N.T("research_btn_7");
		}

		ICcon.spriteName = spriteName;
		
		// SetInfo compares the per-unit Need_Count, not the count multiplied by changeValue. The
		// [381600] and [FF2200] prefixes are NGUI colour tags, and [-] ends the last colour.
		if (this.my_HaveCount >= Need_Count)
		{
			string color = string.Format("[{0}]","381600");
			string ContentStr = string.Format("{0}{1}{2}{3}[-]", color, Need_Count.ToString("N0"),"/",my_HaveCount.ToString("N0"));
			lbl_Content.text = ContentStr;
			spr_GOk.gameObject.SetActive(true);
			getButton.gameObject.SetActive(false);
			if(EmployBarianMgr.Instance.IsResNeedAchieveGroup.ContainsKey(typeID))
			{
				EmployBarianMgr.Instance.IsResNeedAchieveGroup[typeID] = true;
			}
		}
		else
		{
			string redcolor = string.Format("[{0}]","FF2200");
			string greencolor = string.Format("[{0}]","381600");
			string ContentStr = string.Format("{0}{1}[-]{2}{3}{4}[-]",redcolor,Need_Count.ToString("N0"),greencolor,"/",my_HaveCount.ToString("N0"));
			lbl_Content.text = ContentStr;
			spr_GOk.gameObject.SetActive(false);
			getButton.gameObject.SetActive(true);
			if(EmployBarianMgr.Instance.IsResNeedAchieveGroup.ContainsKey(typeID))
			{
				EmployBarianMgr.Instance.IsResNeedAchieveGroup[typeID] = false;
			}
		}
	}
	
	
	public void UpdataLableShow()
	{
		// The cast works because typeID 1 to 5 equal the enum values food to sliver; rows whose
		// resource has no cost are left as they were.
		if (EmployBarianMgr.Instance.Sub_NeedResNum.ContainsKey((EmployBarianMgr.NeedResyType)(typeID)))
		{
			Need_Count = EmployBarianMgr.Instance.Sub_NeedResNum[(EmployBarianMgr.NeedResyType)(typeID)];
			// Example: a cost of 300 per unit with changeValue 4 needs 1200. Owning 1000 fails the
			// check below and shows a red "1,200" followed by "/1,000", with separators that
			// depend on the current culture.
			long ChangeNeedCount = Need_Count*changeValue;
			
			if(my_HaveCount >= ChangeNeedCount)
			{
				string color = string.Format("[{0}]","381600");
				string ContentStr = string.Format("{0}{1}{2}{3}[-]", color, ChangeNeedCount.ToString("N0"),"/",my_HaveCount.ToString("N0"));
				lbl_Content.text = ContentStr;
				spr_GOk.gameObject.SetActive(true);
				getButton.gameObject.SetActive(false);
				// Unlike SetInfo, there is no ContainsKey check here; the indexer set adds typeID
				// if it was missing.
				EmployBarianMgr.Instance.IsResNeedAchieveGroup[typeID] = true;
			}
			else
			{
				string redcolor = string.Format("[{0}]","FF2200");
				string greencolor = string.Format("[{0}]","381600");
				string ContentStr = string.Format("{0}{1}[-]{2}{3}{4}[-]",redcolor , ChangeNeedCount.ToString("N0"),greencolor,"/",my_HaveCount.ToString("N0"));
				lbl_Content.text = ContentStr;
				spr_GOk.gameObject.SetActive(false);
				getButton.gameObject.SetActive(true);
				EmployBarianMgr.Instance.IsResNeedAchieveGroup[typeID] = false;
			}
		}
	}
}
