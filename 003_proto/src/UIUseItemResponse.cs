/*
 * Shows a popup listing the items received from using an item. Open requests the ItemUseResponse
 * asset from ui.ab. fillContent then wires the background to close the popup, reads the item list
 * passed as the open argument and builds the list, closing at once when that list is null.
 * CreateItem creates the first cells and hands the rest to a UIWrapContent, which refills recycled
 * cells through ShowSubItemData and setSubItem. While a guide is running, the window closes itself
 * 0.05 seconds after it is filled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIUseItemResponse : UIBase
{
    UIScrollView _view;
    UIWrapContent _wrap;
    /// <summary>
    /// Holds the argument list from GetArgData; every cell reads its entry from here by index.
    /// </summary>
    List<ItemMgr.ItemStrByItemUse> _data;
    public UIUseItemResponse() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "ItemUseResponse");
    }
    void SortData()
    {
        _data.Sort((item1, item2) =>
                    {
                        int idA = item1.ItemId;
                        int idB = item2.ItemId;
                        int typeA = 0;
                        int typeB = 0;
                        switch (item1.ItemType)
                        {
                            case ItemMgr.ItemType.equipment:
                                typeA = 4;
                                break;
                            case ItemMgr.ItemType.gem:
                                typeA = 3;
                                break;
                            case ItemMgr.ItemType.material:
                                typeA = 2;
                                break;
                            case ItemMgr.ItemType.backpack:
                            case ItemMgr.ItemType.debris:
                            case ItemMgr.ItemType.card:
                                typeA = 1;
                                break;
                        }
                        switch (item2.ItemType)
                        {
                            case ItemMgr.ItemType.equipment:
                                typeB = 4;
                                break;
                            case ItemMgr.ItemType.gem:
                                typeB = 3;
                                break;
                            case ItemMgr.ItemType.material:
                                typeB = 2;
                                break;
                            case ItemMgr.ItemType.backpack:
                            case ItemMgr.ItemType.debris:
                            case ItemMgr.ItemType.card:
                                typeB = 1;
                                break;
                        }
                        if (typeA != typeB)
                            return -typeA.CompareTo(typeB);
                        else
                            return idA.CompareTo(idB);
                    });
    }
    protected override void fillContent()
    {
        _view = getElement<UIScrollView>("Par/ScrollView");
        UIGrid grid = getElement<UIGrid>("Par/ScrollView/UIGrid");
        _wrap = getElement<UIWrapContent>("Par/ScrollView/UIGrid");
        Transform item = getElement<Transform>("Par/Item");
        Transform bg = getElement<Transform>("Bg");
        // Clicking anywhere on the background closes the popup.
        UIEventListener.Get(bg).onClick = Close;
        var title = getElement<UILabel>("Par/Title");
        title.text = SevenDayData.Instance.UserItemTitle;
        _data = GetArgData<List<ItemMgr.ItemStrByItemUse>>();
        if (_data == null)
        {
            Log.ETag("item", "data is null {0}", GetType().Name);
            Close();
            return;
        }
        CreateItem(grid, item);
        // Invoke calls CloseWindow by name after 0.05 seconds, and CloseWindow only closes the
        // window when GuideMgr reports a guide in progress.
        Invoke("CloseWindow", 0.05f);
    }
    public override void ClickReturnBack()
    {
        Close();
    }
    protected override void afterFillContent()
    {
        base.afterFillContent();
        // The window panel gets order 1 and the scroll panel gets order 2, so the list draws above
        // the window.
        SelfTrans.GetComponent<UIPanel>().sortingOrder = 1;
        _view.GetComponent<UIPanel>().sortingOrder = 2;
    }
    void CreateItem(UIGrid itemGrid, Transform item)
    {
        // At most seven cells are created; for example, 3 entries give 3 cells and 20 entries give
        // 7.
        int num = _data.Count <= 7 ? _data.Count : 7;
        for (int i = 0; i < num; i++)
        {
            Transform t = UnityEngineExtends.InstantiateObj(item);
            if (t)
            {
                t.SetParent(itemGrid.transform, false);
                ShowSubItemData(t.GetComponent<UISubItem>(), _data[i]);
            }
        }
        itemGrid.Reposition();
        _view.ResetPosition();
        // The wrap content reuses the created cells while scrolling and calls this with a data
        // index to refill a cell, so that index must stay below _data.Count.
        _wrap.onInitializeItem = (o, index, lastIndex) =>
        {
            ShowSubItemData(o.GetComponent<UISubItem>(), _data[index]);
        };
        _wrap.cellHeight = itemGrid.cellHeight;
        // maxIndex is set to the full count so that scrolling reaches entries past the seventh.
        _wrap.maxIndex = _data.Count;
        _wrap.ReStart();
    }
    void ShowSubItemData(UISubItem subItem, ItemMgr.ItemStrByItemUse data)
    {
        if (subItem == null)
        {
            Log.ETag("item", "subItem is null");
            return;
        }
        string itemIconBox = "";
        string itemName = "";
        // Army and reserve entries use a fixed recruit icon and take their name from the army
        // table. All other types are looked up in ItemMgr by id and type.
        if (data.Type == "army" || data.Type == "reserve")
        {
            itemIconBox = "Item_troops_recruit";
            itemName = I18N.T(UnityEngine.FGetTableValue.Get_Fght_Armstring(data.ItemId, "key_name"));
        }
        else
        {
            itemIconBox = ItemMgr.Instance.GetItemIcon(data.ItemId, data.ItemType);
            itemName = ItemMgr.Instance.GetItemName(data.ItemId, data.ItemType);
        }
        string itemQuality = ItemMgr.Instance.GetItemQuality(data.ItemId, data.ItemType);
        // The count is shown with a leading X; for example, 5 becomes X5.
        string num = "X" + data.ItemCount;
        // The icon name goes to the itemIcon parameter and the quality string goes to itemIconBox,
        // matching setSubItem's parameter order.
        setSubItem(subItem, itemIconBox, itemQuality, itemName, num);
    }

    void setSubItem(UISubItem subItem, string itemIcon, string itemIconBox, string itenNameText, string numText)
    {
        if (subItem == null)
        {
            Log.ETag("item", "subItem is null");
            return;
        }
        // Each widget is checked on its own, so a missing one is logged while the rest still
        // update.
        if (subItem.itemIcon)
            subItem.itemIcon.spriteName = itemIcon;
        else
            Log.ETag("item", "itemIcon is null");
        if (subItem.itemIconBox)
            subItem.itemIconBox.spriteName = itemIconBox;
        else
            Log.ETag("item", "itemIconBox is null");
        if (subItem.ItenName)
            subItem.ItenName.text = itenNameText;
        else
            Log.ETag("item", "ItenName is null");
        if (subItem.Num)
            subItem.Num.text = numText;
        else
            Log.ETag("item", "Num is null");
    }
    void CloseWindow()
    {
        if (GuideMgr.Instance.IsGuideing)
        {
            UIMgr.Instance.Close(EUIPage.UI_Use_Item_Response);
        }
    }
}
