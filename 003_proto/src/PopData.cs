/*
 * Holds the display data for a pop-up that merges, inlays or removes an item. The constructor
 * picks the title, button text, description, item category, a required multiple and a silver cost
 * by operation type. It then reads name, description, icon and quality from ItemMgr in that
 * category. CurrentNum re-reads the owned count on each access, split by the same types. GetArg
 * reads typed values from an optional JSON argument, and gem types also parse the gem's attribute
 * config into Items.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopData
{
    public PopData(int itemId, PopOperationType type, JsonData arg = null)
    {
        ItemId = itemId;
        Arg = arg;
        Type = type;

        // These defaults stay for treasure-map and material merges; only the gem branch overrides
        // button text and description.
        Title = I18N.T("forge_special_9");
        BtnText = I18N.T("forge_special_10");
        LabelDesc = I18N.T("forge_special_12");

        BtnMoney = 0;

        Multiple = 0;

        // The category chosen here decides which item table the four ItemMgr lookups at the end
        // use; unknown types keep backpack.
        ItemMgr.ItemType itemType = ItemMgr.ItemType.backpack;
        switch (type)
        {
            case PopOperationType.MergeTreasureMap:
            case PopOperationType.MergeFragmentTreasureMap:
                // int.Parse throws if the configured "need" value is empty or not numeric, so the
                // config row must exist for itemId.
                Multiple =
                    int.Parse(ConfigMgr.Instance.getValue(itemId, "need", "item_treasure_map"));
                itemType = ItemMgr.ItemType.backpack;
                break;
            case PopOperationType.MergeMaterial:
                Title = I18N.T("forge_67");
                itemType = ItemMgr.ItemType.material;
                Dictionary<string, string> itemContent =
                ConfigMgr.Instance.getLine(itemId + "", "item_material", true);
                if (itemContent != null && !string.IsNullOrEmpty(itemContent["composite"]))
                {
                    // As in the gem branch, an empty "composite" leaves Multiple at 0.
                    Multiple = int.Parse(itemContent["composite"]);
                }
                break;
            case PopOperationType.InlayGem:
            case PopOperationType.OutlayGem:
            case PopOperationType.MergeGem:

                itemType = ItemMgr.ItemType.gem;
                Title = I18N.T("forge_68");
                // Only gem types fill Items; for every other type Items stays null.
                InitItems(itemId);
                Dictionary<string, string> itemContent1 =
                    ConfigMgr.Instance.getLine(itemId + "", "item_gem", true);
                if (itemContent1 != null && !string.IsNullOrEmpty(itemContent1["composite"]))
                {
                    Multiple = int.Parse(itemContent1["composite"]);
                }
                
                // Merging is priced from "silver2", inlay and outlay from "silver1"; with no
                // config row BtnMoney stays 0.
                if (type == PopOperationType.MergeGem)
                { 
                    if (null != itemContent1)
                    {
                        BtnMoney =  int.Parse(itemContent1["silver2"]);
                    }
                }
                else if (type == PopOperationType.InlayGem)
                {
                    BtnText = I18N.T("forge_69");
                    LabelDesc = I18N.T("forge_72");

                    if (null != itemContent1)
                    {
                        BtnMoney = int.Parse(itemContent1["silver1"]);
                    }
                }
                else if (type == PopOperationType.OutlayGem)
                {
                    BtnText = I18N.T("forge_70");
                    LabelDesc = I18N.T("forge_71");

                    if (null != itemContent1)
                    {
                        BtnMoney = int.Parse(itemContent1["silver1"]);
                    }
                }
                break;
            default:
                Log.ETag("gem", "CurrentNum unkown type {0}", Type);
                break;
        }

        // All four lookups use the same id and category, so a gem id read as backpack would
        // resolve in the wrong table.
        ItemName = ItemMgr.Instance.GetItemName(itemId, itemType);
        ItemDesc = ItemMgr.Instance.GetItemDescription(itemId, itemType);
        ItemIcon = ItemMgr.Instance.GetItemIcon(itemId, itemType);
        ItemQuality = ItemMgr.Instance.GetItemQuality(itemId, itemType);
    }

    public int ItemId { get; private set; }

    public int Multiple { get; private set; }

    public PopOperationType Type { get; private set; }

    public string ItemName { get; private set; }

    public string ItemDesc { get; private set; }

    public string ItemIcon { get; private set; }

    public string ItemQuality { get; private set; }

    public string Title { get; private set; }

    public string BtnText { get; private set; }

    public int BtnMoney { get; private set; }

    public string LabelDesc { get; private set; }

    private JsonData Arg { get; set; }

    /// <summary>
    /// Computed on each read and not cached, so it follows inventory changes while the pop-up is
    /// open; an unknown type logs and returns 0.
    /// </summary>
    public int CurrentNum
    {
        get
        {
            int result = 0;
            switch (Type)
            {
                case PopOperationType.MergeTreasureMap:
                case PopOperationType.MergeFragmentTreasureMap:
                    result = ItemMgr.Instance.GetHaveCountByItemID_Bag(ItemId);
                    break;
                case PopOperationType.MergeMaterial:
                    result = ItemMgr.Instance.GetWarehouseMaterialNum(ItemId);
                    break;
                case PopOperationType.InlayGem:
                case PopOperationType.OutlayGem:
                case PopOperationType.MergeGem:
                    result = ItemMgr.Instance.GetWarehouseGemNum(ItemId);
                    break;
                default:
                    Log.ETag("gem", "CurrentNum unkown type {0}", Type);
                    break;
            }
            return result;
        }
    }

    /// <summary>
    /// Null unless the type was a gem operation; after InitItems it is never null, only possibly
    /// empty.
    /// </summary>
    public List<AttributeList.PropertyItem> Items { get; private set; }

    /// <summary>
    /// Returns default(T) and logs when there is no argument or the key is missing; otherwise
    /// converts the value's string form. For example, Arg {"count":3} with
    /// GetArg&lt;int&gt;("count") gives "3", then 3.
    /// </summary>
    public T GetArg<T>(string key)
    {
        T result = default(T);
        if (Arg == null)
        {
            Log.ETag("gem", "arg is null");
        }
        else if (!Arg.Contains(key))
        {
            Log.ETag("gem", "arg does not contains {0}", key);
        }
        else
        {
            result = (T)System.Convert.ChangeType(Arg[key].ToString(), typeof(T));
        }
        return result;
    }

    private void InitItems(int itemId)
    {
        // Reuses the list when it already exists, so callers holding the reference see it
        // refilled.
        if (Items == null)
        {
            Items = new List<AttributeList.PropertyItem>();
        }
        else
        {
            Items.Clear();
        }
        string str = ConfigMgr.Instance.getValue(itemId, "attribute", "item_gem");
        if (string.IsNullOrEmpty(str))
        {
            // An empty attribute string leaves Items empty, not null.
            return;
        }

        // Expects entries like "(101:250);(102:30)": parentheses are stripped and each entry is
        // split on ':' into attribute id and raw value.
        string[] split = str.Split(new char[] { ';' });
        for (int i = 0, length = split.Length; i < length; i++)
        {
            string[] strs = split[i].Replace("(", string.Empty).Replace(")", string.Empty).Split(new char[] { ':' });
            string type = ConfigMgr.Instance.getValue(strs[0], "type", "attribute", true);
            // Attributes whose "type" is "2" are scaled by 0.01, so 250 becomes 2.5f; any other
            // type keeps the integer, such as 30.
            if (type == "2")
            {
                Items.Add(new AttributeList.PropertyItem(strs[0], int.Parse(strs[1])*0.01f));
            }
            else
            {
                Items.Add(new AttributeList.PropertyItem(strs[0], int.Parse(strs[1])));
            }
        }
    }
}
