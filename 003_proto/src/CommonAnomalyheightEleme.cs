/*
 * Fills one section with property rows cloned from the m_Item template, one row per dictionary
 * entry, and then resizes the section's background to fit. A caller runs StartCreatItem or
 * SpStartCreatItem first, because both set m_ItemCount. SetElemeBGWidth then reads that count to
 * set the background height and NextElemePosY, which is the vertical space the owning widget
 * leaves before the next section.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonAnomalyheightEleme : MonoBehaviour {
	
	public int UIGrid_CellHeight;			// Grid高度
	public int ElemeTopHeight;				// 顶部初始化距离
	/// <summary>
	/// Number of rows the prefab's background sprite was drawn for; SetElemeBGWidth takes away this
	/// many cell heights before adding back the real row count.
	/// </summary>
	public int ModelUIm_ItemCount;			// 这个Eleme模式化下所包含的属性个数
	
	public int Self_TabID = -1;	// 区分页签
	
	public AhPropertyItem m_Item;
	public UIGrid Item_Parent;
	public UISprite ElemeBG;

	public GameObject Button;
	public GameObject LeftType;
	public string TypeStr;

	public UILabel TitleType;
	public UILabel leftTypeLable;
	public UISprite leftSp;

	public int m_ItemCount;
	
	/// <summary>
	/// Background height plus ElemeTopHeight. Only SetElemeBGWidth sets it, so it stays zero until
	/// that call.
	/// </summary>
	public int NextElemePosY;
	public void StartCreatItem(Dictionary<string, string> InfoGroup)
	{
		m_ItemCount = InfoGroup.Count;
		
		foreach(KeyValuePair<string, string> item in InfoGroup)
		{
			Transform tempItem = m_Item.transform.InstantiateObj();
			tempItem.transform.parent = Item_Parent.transform;
			tempItem.transform.localScale = Vector3.one;
			tempItem.transform.localPosition = Vector3.zero;
		
			int num;
			string value = item.Value;
			// Only text that parses as an Int32 is regrouped, e.g. "1234567" becomes "1,234,567"
			// in a comma-grouping culture; any other text is shown unchanged.
			if(System.Int32.TryParse(value,out num))
			{
				value = num.ToString("N0");
			}
			
			
			AhPropertyItem mTempItem = tempItem.GetComponent<AhPropertyItem>();
			if(null!= mTempItem)
			{
				// With a value label, the localized key plus a colon goes in through SetValue and
				// the number through SetTitle; without one, both are joined into the title label.
				if(null != mTempItem.valueLable)
				{
					mTempItem.SetValue(string.Format("{0}：",I18N.T(item.Key)));
					mTempItem.SetTitle(value);
				}
				else
				{
					mTempItem.SetTitle( string.Format("{0}：{1}",I18N.T(item.Key),value));
				}
			}
			else
			{
				Log.ETag("ui","does not contains AhPropertyItem Component");
			}
		}
		
		// Lays the grid out immediately, so the new rows are placed before this method returns.
		Item_Parent.Reposition();
	}
	
	public void SpStartCreatItem(Dictionary<string, string> InfoGroup)
	{
		m_ItemCount = InfoGroup.Count;
		
		foreach(KeyValuePair<string, string> item in InfoGroup)
		{
			Transform tempItem = m_Item.transform.InstantiateObj();
			tempItem.transform.parent = Item_Parent.transform;
			tempItem.transform.localScale = Vector3.one;
			tempItem.transform.localPosition = Vector3.zero;
			// Drops the key's last character before localizing, e.g. key "attack1" looks up
			// "attack"; an empty key makes Substring throw.
			string addTypeKey = item.Key.Substring(0, item.Key.Length - 1);

			int num;
			string value = item.Value;
			if(System.Int32.TryParse(value,out num))
			{
				value = num.ToString("N0");
			}
			
			
			
			
			AhPropertyItem mTempItem = tempItem.GetComponent<AhPropertyItem>();
			if(null == mTempItem)
			{
				Log.ETag("ui","tempItem does not contains AhPropertyItem Component");
			}
			else if(null != mTempItem.valueLable)
			{
				mTempItem.SetValue(string.Format("{0}：",I18N.T(addTypeKey)));
				mTempItem.SetTitle(value);
			}
			else
			{
				mTempItem.SetTitle( string.Format("{0}：{1}",I18N.T(addTypeKey),value));
			}
		}
		
		
		// Sets the flag instead of calling Reposition, so the grid lays itself out on its next
		// update rather than right away.
		Item_Parent.repositionNow = true;
	}
	
	
	public void SetElemeBGWidth()
	{
		int bgheight = ElemeBG.height;
		int ModelheightSize = UIGrid_CellHeight * ModelUIm_ItemCount;			// 获取模型高度
		int Upheightsize = UIGrid_CellHeight * m_ItemCount;						// 获取升级数量对应的高度
		
		// Example: bg 300, cell 40, model count 5, 3 rows gives 120 + (300 - 200) = 220, and
		// NextElemePosY is 220 + ElemeTopHeight.
		ElemeBG.height = Upheightsize + ( bgheight - ModelheightSize );
		
		NextElemePosY = ElemeBG.height + ElemeTopHeight;
		
		// Runs after the height change so that the re-enabled anchors position Button and LeftType
		// against the resized background.
		if(Button != null)
		{
			Button.GetComponent<UIAnchor>().enabled = true;
		}
		if(LeftType != null)
		{
			LeftType.GetComponent<UIAnchor>().enabled = true;
		}
	}
	
}
