/*
 * Fills one flat, scrolling gem table for ItemInfoFillerEx. Warehouse gems are optionally narrowed
 * by ItemFilter, sorted by id and handed to the base. The base lends each pooled slot to the
 * callback here, which binds a GemFillItem to the slot's item id.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto.new_message;

public class GemFillerEx : ItemInfoFillerEx
{
    public GemFillerEx(Transform title, Transform item)
        : base(title, item)
    {
    }

    protected override bool Fill(System.Collections.Generic.List<ItemInfo> gemList)
    {
        DataMgr.Instance.CloseSpacePage();
        if (gemList == null || gemList.Count <= 0)
        {
            if (OnNoItem != null)
                OnNoItem();
            return true;
        }
        FillTableItemInfos(gemList, Table, onProcess: (iteminfo, obj) => 
        {
            IComponent item;
            int id = (int)iteminfo.Item_Id;
            
            // Recycled slot objects come back here with ids already seen, so the cached entry is
            // replaced with one bound to the supplied slot instead of added twice.
            if (ItemDic.ContainsKey(id))
            {
                item = new GemFillItem(obj);
                ItemDic[id] = item;
            }
            else
            {
                item = new GemFillItem(obj);
                ItemDic.Add(id, item);
            }
            // Init runs after the dictionary entry is set, so the entry points at the component
            // that was just bound to this slot.
            item.Init(id);
        });
        ReposTable();
        return true;
    }

    protected override bool CreateGemItem()
    {
        bool result = false;

        if (Table == null)
        {
            Log.ETag("gem", "table is null");
        }
        else
        {
            List<ItemInfo> gemList = ItemMgr.Instance.GemGroupInWarehouse.Values.ToList();
            if (ItemFilter != null)
                gemList = gemList.FindAll(ItemFilter);
            gemList.Sort(delegate(ItemInfo item1, ItemInfo item2)
            {
                return item1.Item_Id.CompareTo(item2.Item_Id);
            });
            result = Fill(gemList);
        }
        return result;
    }
}
