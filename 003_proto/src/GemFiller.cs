/*
 * Builds the grouped gem list for ItemInfoFiller. Warehouse gems are split by their "senior"
 * config value into two groups, and each group gets its own titled sub-table, created the first
 * time it is needed. Every gem gets a GemFillItem slot under its group's sub-table. The same Fill
 * also handles additions coming from the base class's update event, so existing tabs are looked up
 * rather than created again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto.new_message;

public class GemFiller : ItemInfoFiller
{
    public GemFiller(Transform title, Transform item)
        : base(title, item)
    {
    }

    protected override bool Fill(System.Collections.Generic.List<ItemInfo> gemList)
    {
        // Runs before the empty check, so it happens even when there are no gems.
        DataMgr.Instance.CloseSpacePage();
        if (gemList == null || gemList.Count <= 0)
        {
            if (OnNoItem != null)
                OnNoItem();
            return true;
        }
        for (int index = 0; index <= 1; index++)
        {
            // Appending string.Empty turns the index into "0" or "1" for comparison with the
            // config text; gems with any other value fall into neither group and are not shown by
            // this filler.
            List<ItemInfo> catgory = gemList.FindAll(gem => ConfigMgr.Instance.getValue((int)gem.Item_Id, "senior", "item_gem") == index + string.Empty);
            if (catgory.Count <= 0)
                continue;
            Add(index, catgory);
            UITable tab;
            if (!Tabs.ContainsKey(index))
            {
                tab = CreateTable(index);
                if(tab == null)
                {
                    Log.ETag("gem", "CreateTable fail index {0}", index);
                    continue;
                }
                Tabs.Add(index, tab);
            }
            else
                tab = Tabs[index];
            FillTableItemInfos(catgory, tab, iteminfo =>
            {
                Transform obj = MaterialItem.InstantiateObj();
                UIUsefulTool.SetGridChild(obj, tab.transform);
                GemFillItem item = new GemFillItem(obj);
                int id = (int)iteminfo.Item_Id;
                item.Init(id);
                // Dictionary.Add throws if the id is already present, so a gem id can get only one
                // slot until ClearItems empties the dictionary.
                ItemDic.Add(id, item);
            });
        }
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

            result = Fill(gemList);
        }
        return result;
    }

    private UITable CreateTable(int index)
    {
        UITable result = null;
        if (TopTitle == null)
        {
            Log.ETag("gem", "_topTitle is null");
        }
        else if (Table == null)
        {
            Log.ETag("gem", "_table is null");
        }
        else
        {
            Transform obj = TopTitle.InstantiateObj();
            UIUsefulTool.SetGridChild(obj, Table.transform);
            // Index 0 reads the text key "forge_73" and index 1 reads "forge_74". The inner
            // "table" returned here is what Tabs stores, and its parent is this title object.
            Finder.GetElement<UILabel>(obj, "Lbl_title").text = I18N.T(string.Format("forge_{0}", 73 + index));
            result = Finder.GetElement<UITable>(obj, "table");
            Finder.GetElement<Transform>(obj, "Help").gameObject.SetActive(false);
        }

        return result;
    }
}
