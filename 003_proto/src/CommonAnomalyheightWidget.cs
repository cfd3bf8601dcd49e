/*
 * Builds a vertical list of sections, one for each outer dictionary entry. For each entry it
 * clones m_Eleme under Item_Parent, fills the rows, sizes the section and restacks every section
 * built so far. Entries with a listed set of keys go through SpStartCreatItem, which trims each
 * row key; all other entries go through StartCreatItem. Elemegroup keeps the sections in insertion
 * order, both for positioning and for destroyEleme.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonAnomalyheightWidget : MonoBehaviour {
	
	public float FristTab_Y;
	
	public CommonAnomalyheightEleme m_Eleme;		// ItemEleme数据
	public GameObject Item_Parent;					// 物体Item_Parent

	public List<CommonAnomalyheightEleme> Elemegroup = new List<CommonAnomalyheightEleme>();
	private float CurrentPosY;
	UIScrollView view;

	public void StartCreatItem(Dictionary<string,Dictionary<string,string>> ElemeInfoGroup)
	{
		// When there is no ScrollView child, view keeps its earlier value and the reset at the end
		// is skipped if it is null.
		Transform mScrollView = transform.Find("ScrollView");
		if(mScrollView)
		{
			view = mScrollView.GetComponent<UIScrollView>();
		}
		
		
		foreach(KeyValuePair<string,Dictionary<string,string>> item in ElemeInfoGroup)
		{
			Transform temp_Item = m_Eleme.transform.InstantiateObj();
			temp_Item.transform.parent = Item_Parent.transform;
			temp_Item.transform.localScale = Vector3.one;
			temp_Item.transform.localPosition = Vector3.zero;
			
			CommonAnomalyheightEleme temp_Eleme = temp_Item.GetComponent<CommonAnomalyheightEleme>();
			temp_Eleme.TypeStr = item.Key;
			// Sets the left label and sprite for army and resource keys, and blanks them for every
			// other key.
			SetSpecialElemLeftType(item.Key,temp_Eleme);
			if (item.Key == "btn_city_management_res_13"
				||item.Key == "btn_city_management_res_14"
				||item.Key == "btn_city_management_res_15"
				||item.Key == "btn_city_management_res_16"
				||item.Key == "btn_city_management_res_17"
				||item.Key == "64")
			{
				temp_Eleme.SpStartCreatItem(item.Value);
            }
			else 
			{
				temp_Eleme.StartCreatItem(item.Value);
			}
			// Must follow the fill, because it reads the m_ItemCount that the fill just set.
			temp_Eleme.SetElemeBGWidth();
			if(temp_Eleme.TitleType != null)
			{
				temp_Eleme.TitleType.text = I18N.T(item.Key);
			}
			
			Elemegroup.Add(temp_Eleme);
			
			// Runs on every pass, so every section's position is recomputed each time one is
			// added; the final pass gives the final layout.
			Updata_ElemePos();
			
		}
		
		if(view)
		{
			view.ResetPosition();

		}
		
	}
	
	void Updata_ElemePos()
	{
		// Example: FristTab_Y 0 with NextElemePosY values of 220 and 180 puts three sections at 0,
		// -220 and -400.
		for(int i = 0 ; i < Elemegroup.Count ; i++)
		{
			if(i == 0)
			{
				CurrentPosY = FristTab_Y;
			}
			else 
			{
				CurrentPosY -=Elemegroup[i - 1].NextElemePosY;
			}
			
			Elemegroup[i].transform.localPosition = new Vector3(0,CurrentPosY,0);
			
		}
		
	}
	
	/// <summary>
	/// StartCreatItem only appends, so calling it again without this first stacks the new sections
	/// below the old ones.
	/// </summary>
	public void destroyEleme()
	{
		for(int i = 0 ; i < Elemegroup.Count ; i++)
		{
			Elemegroup[i].transform.DestroyObj();
		}
		
		Elemegroup.Clear();
	}
 
	/// <summary>
	/// Type matches at most one branch. An unmatched type writes empty text and an empty sprite
	/// name. leftSp is written only when leftTypeLable is assigned.
	/// </summary>
	void SetSpecialElemLeftType(string Type,CommonAnomalyheightEleme Temp_Eleme)
	{
		
		string mLeftStr = string.Empty;
		string mSpName = string.Empty;
		if (Type == "armyType")
		{
			mLeftStr = I18N.T("ui_report_9");
			mSpName =  "Lvupreward_Armyscale";
		}
		if (Type == "res_food")
		{
			mLeftStr = I18N.T("donation_101");
			mSpName =  "Need_Food";
		}
		if (Type == "res_wood")
		{
			mLeftStr = I18N.T("donation_102");
			mSpName =  "Need_Wood";
		}
		if (Type == "res_stone")
		{
			mLeftStr = I18N.T("donation_103");
			mSpName =  "Need_Stone";
		}
		if (Type == "res_iron")
		{
			mLeftStr = I18N.T("donation_104");
			mSpName =  "Need_Iron";
		}
		if (Type == "res_silver")
		{
			mLeftStr = I18N.T("donation_105");
			mSpName =  "Need_Silver";
		}
		if (Type == "res_culture")
		{
			mLeftStr = I18N.T("resources_10");
			mSpName =  "Item_resources_culture";
		}
		
		if(Temp_Eleme.leftTypeLable != null)
		{
			Temp_Eleme.leftTypeLable.text = mLeftStr;
			Temp_Eleme.leftSp.spriteName = mSpName;
		}
	}
	
}
