/*
 * Builds one section of a recon report from a key-to-value dictionary. StartCreatItem clones a row
 * template for each entry under a UIGrid, fills it in one of three styles, then asks the grid to
 * reposition. Style 1 adds resource icons, style 2 masks unreadable keys and values, and style 3
 * formats percentages. SetElemeBGWidth must run after StartCreatItem, because it sizes the
 * background from m_ItemCount and sets NextElemePosY, which the widget uses to stack the next
 * section.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReconInfoEleme : MonoBehaviour {

    public int UIGrid_CellHeight;
    public int ElemeTopHeight;
    /// <summary>
    /// Number of rows the background sprite was authored for; SetElemeBGWidth subtracts that many
    /// cells to find the fixed border height.
    /// </summary>
    public int ModelUIm_ItemCount;
    public ReconInfoItem m_ReconInfoItem;
    public ReconInfoItem_icon m_ReconInfoItem_icon;
    public UIGrid Item_Parent;
    public UILabel Title;
    public UISprite ElemeBG;
    public int m_ItemCount = 0;
    public int NextElemePosY;
    private string keyResult = string.Empty;
    private string ValueResult = string.Empty;
    public void StartCreatItem(Dictionary<string, string> InfoGroup, int ItemType)
    {
        // Set before the style checks, so an ItemType outside 1 to 3 creates no rows but still
        // counts the entries.
        m_ItemCount = InfoGroup.Count;
        Transform tempObj;
        if (ItemType == 1)
        {
            foreach (var temp_item in InfoGroup)
            {
                tempObj = m_ReconInfoItem_icon.transform.InstantiateObj();
                tempObj.transform.parent = Item_Parent.transform;
                tempObj.transform.localScale = Vector3.one;
                tempObj.transform.localPosition = Vector3.zero;
                ReconInfoItem_icon temp_Item = tempObj.GetComponent<ReconInfoItem_icon>();
                temp_Item.ShowInfo_DoubleType(temp_item.Key, temp_item.Value);
                  // Keys equal to the translations of "45" to "49" get the food, wood, stone, iron
                  // and silver icons; other keys get no icon.
                  if (temp_item.Key == I18N.T("45"))
				{
					temp_Item.ShowIcon("Need_Food");
				}
                else if (temp_item.Key == I18N.T("46"))
				{
					temp_Item.ShowIcon("Need_Wood");
				}
                else if (temp_item.Key == I18N.T("47"))
				{
					temp_Item.ShowIcon("Need_Stone");
				}
                else if (temp_item.Key == I18N.T("48"))
				{
					temp_Item.ShowIcon("Need_Iron");
				}
                else if (temp_item.Key == I18N.T("49"))
				{
					temp_Item.ShowIcon("Need_Silver");
				}
            }
        }
        if (ItemType == 2)
        {
            foreach (var temp_item in InfoGroup)
            {
                tempObj = m_ReconInfoItem.transform.InstantiateObj();
                tempObj.transform.parent = Item_Parent.transform;
                tempObj.transform.localScale = Vector3.one;
                tempObj.transform.localPosition = Vector3.zero;
                ReconInfoItem temp_Item = tempObj.GetComponent<ReconInfoItem>();

                
                string key = temp_item.Key;
				
				//如果含有乱码
                if (key.IndexOf('？') >= 0)
                {
                	temp_Item.ShowInfo_DoubleType("？？？？", temp_item.Value.Replace("？", I18N.T("scout_info_2")));
				}
				else
				{
	               temp_Item.ShowInfo_DoubleType(temp_item.Key, temp_item.Value.Replace("？", I18N.T("scout_info_2")));
				}
            }
        }
        if (ItemType == 3)
        {
            foreach (var temp_item in InfoGroup)
            {
                tempObj = m_ReconInfoItem.transform.InstantiateObj();
                tempObj.transform.parent = Item_Parent.transform;
                tempObj.transform.localScale = Vector3.one;
                tempObj.transform.localPosition = Vector3.zero;
                ReconInfoItem temp_Item = tempObj.GetComponent<ReconInfoItem>();
                
                //去除%后面的符号
				int indexValue = temp_item.Key.IndexOf('%');
				if (indexValue >= 0)
				{
					keyResult = temp_item.Key.Remove(indexValue);
					keyResult = string.Format(keyResult, string.Empty);
				}
				
                //如果含有乱码
                indexValue = temp_item.Value.IndexOf('？');
                // A value with a full-width mark is cut there and shown with % and the
                // scout_info_2 text in parentheses, e.g. "12？" shows as "12%(text)"; otherwise
                // "12" shows as "12%".
                if (indexValue >= 0)
                {
                    string value = temp_item.Value.Remove(indexValue);
                    ValueResult = string.Format("{0}{1}({2})", value, "%", I18N.T("scout_info_2"));
                }
                else
                {
                	ValueResult = string.Format("{0}{1}", temp_item.Value, "%");
                }
                
                temp_Item.ShowInfo_DoubleType(keyResult, ValueResult);
            }
        }
        Item_Parent.repositionNow = true;
    }
    /// <summary>
    /// Height is rows times cell height plus the authored border. E.g. cell 40, 3 authored rows and
    /// height 200 give a border of 80, so 5 rows give 280, and NextElemePosY is 280 plus
    /// ElemeTopHeight.
    /// </summary>
    public void SetElemeBGWidth()
    {
        int ModelHeight = ElemeBG.height;
        int UIm_ItemNeedHeight = UIGrid_CellHeight * ModelUIm_ItemCount;
        int Current_ItemNeedHeight = UIGrid_CellHeight * m_ItemCount;
        ElemeBG.height = Current_ItemNeedHeight + (ModelHeight - UIm_ItemNeedHeight);
        NextElemePosY = ElemeBG.height + ElemeTopHeight;
    }
	void Start () {
        
	}
	
	
	void Update () {
        
	}
}
