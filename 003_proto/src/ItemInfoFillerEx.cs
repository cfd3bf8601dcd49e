/*
 * Variant of ItemInfoFiller that shows one long list with recycled slots. FillTableItemInfos
 * creates slot objects only for the first rows and hands the rest to a UIWrapContentEx, whose
 * callback binds a reused slot to another item. Any addition or deletion rebuilds the whole table
 * through Fill(UITable), while changes re-run Init on bound components. The relayout runs at once
 * and also resets the scroll view position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto.new_message;

public abstract class ItemInfoFillerEx
{
    protected readonly Transform MaterialItem;
    protected readonly GameObjectFinder Finder;
    protected readonly Transform TopTitle;
    protected readonly Dictionary<int, IComponent> ItemDic = new Dictionary<int, IComponent>();
    protected readonly Dictionary<int, UITable> Tabs = new Dictionary<int, UITable>();
    protected readonly Dictionary<int, List<int>> CatEquips = new Dictionary<int, List<int>>();
    protected UIScrollView View;
    protected UITable Table;
    public Action OnNoItem;
    public Predicate<ItemInfo> ItemFilter;

    protected abstract bool Fill(List<ItemInfo> gemList);
    protected abstract bool CreateGemItem();

    protected ItemInfoFillerEx(Transform title, Transform item)
    {
        Finder = new GameObjectFinder(title);
        MaterialItem = item;
        TopTitle = title;
        // The update handler stays registered until Dispose is called.
        AddEventListener();
    }

    private void AddEventListener()
    {
        EventMgr.Instance.AddEventListener<ItemInfoContext>(ECoreEventType.EID_ItemInfoUpdate, OnItemInfoUpdate);
    }

    private void RemoveEventListener()
    {
        EventMgr.Instance.RemoveEventListener<ItemInfoContext>(ECoreEventType.EID_ItemInfoUpdate, OnItemInfoUpdate);
    }

    protected void ClearItems()
    {
        foreach (int id in ItemDic.Keys)
        {
            ItemDic[id].Dispose();
        }
        CatEquips.Clear();
        ItemDic.Clear();
    }

    public void Dispose()
    {
        RemoveEventListener();
        ClearItems();
    }

    protected void UpdateItems(List<ItemInfo> items)
    {
        for (int index = 0, max = items.Count; index < max; index++)
        {
            int id = (int)items[index].Item_Id;
            if (!ItemDic.ContainsKey(id))
            {
                // ItemDic gains keys only when a slot is bound, so ids that have not been bound
                // yet are skipped without logging.
                continue;
            }
            ItemDic[id].Init(id);
        }
    }

    protected void DeleteItems(List<ItemInfo> items)
    {
        for (int index = 0, max = items.Count; index < max; index++)
        {
            int id = (int)items[index].Item_Id;
            if (!ItemDic.ContainsKey(id))
            {
                Log.ETag("equip", "cant found the equipment id {0}", id);
                continue;
            }
            ItemDic[id].Delete();
            DeleteItem(id);
        }
        foreach (var key in CatEquips.Keys)
        {
            if (Tabs.ContainsKey(key))
            {
                if (CatEquips[key].Count == 0)
                {
                    Tabs[key].transform.parent.DestroyImmediateObj();
                }
                else
                {
                    Tabs[key].Reposition();
                }
            }
            else
            {
                Log.ETag("equip", "cant found the tabs key {0}", key);
                continue;
            }
        }
        ReposTable();
    }

    protected void DeleteItem(int id)
    {
        if (!ItemDic.ContainsKey(id))
        {
            Log.ETag("equip", "cant found the equipment id {0}", id);
            return;
        }
        ItemDic.Remove(id);

        // Stops at the first category holding the id, which also ends enumeration right after
        // CatEquips may have been changed; unlike ItemInfoFiller, Tabs and title objects are not
        // touched here.
        foreach (int key in CatEquips.Keys)
        {
            int index = CatEquips[key].IndexOf(id);
            if (index <= -1)
                continue;
            CatEquips[key].RemoveAt(index);
            if (CatEquips[key].Count == 0)
            {
                CatEquips.Remove(key);
            }
            break;
        }
    }

    protected void ReposTable()
    {
            if (Table)
            {
                Table.Reposition();
            }
            else
            {
                Log.ETag("gem", "table is null");
            }
            if (View)
            {
                // Moves the scroll view back to its starting position after every relayout,
                // including each full rebuild.
                View.ResetPosition();
            }
            else
            {
                Log.ETag("gem", "View is null");
            }
    }

    public bool Fill(UITable table)
    {
        bool result = false;
        InitTable(table);
        ClearItems();
        if (table == null)
        {
            Log.ETag("gem", "table is null");
        }
        else
        {
            result = RealCreateGem();
        }
        return result;
    }

    private bool RealCreateGem()
    {
        bool result = false;

        if (Table == null)
        {
            Log.ETag("gem", "table is null");
        }
        else
        {
            Table.transform.RemoveAllChildImmediate();
            result = CreateGemItem();
        }
        return result;
    }
    protected void Add(int index, List<ItemInfo> warehouseUints)
    {
        if (!CatEquips.ContainsKey(index))
            CatEquips[index] = new List<int>();
        for (int i = 0; i < warehouseUints.Count; i++)
        {
            int id = (int)warehouseUints[i].Item_Id;
            if (!CatEquips[index].Contains(id))
            {
                CatEquips[index].Add(id);
            }
        }
    }

    void OnItemInfoUpdate(CoreEvent<ItemInfoContext> arg)
    {
        // Only one branch runs per event. An addition or a deletion rebuilds everything from the
        // warehouse, and changes are applied only when the event has neither.
        if (arg.Data.AddList != null && arg.Data.AddList.Count > 0)
        {
            Fill(Table);
        }
        else if (arg.Data.DeleteList != null && arg.Data.DeleteList.Count > 0)
        {
            Fill(Table);
        }
        else if (arg.Data.ChangeList != null && arg.Data.ChangeList.Count > 0)
        {
            UpdateItems(arg.Data.ChangeList);
        }
    }

    protected void InitTable(UITable table)
    {
        Table = table;
        if (Table != null)
        {
            View = Table.transform.parent.GetComponent<UIScrollView>();
        }
    }

    protected void FillTableItemInfos(List<ItemInfo> items, UITable table, Action<ItemInfo, Transform> onProcess)
    {
        int width = table.GetComponent<UIWidget>().width;
        float temp = width * 1.0f / 90;
        // Same sizing as in ItemInfoFiller: a width of 500 gives 5 columns and padding.x of 5.
        table.columns = Mathf.RoundToInt(temp) - 1;
        table.padding.x = (temp - table.columns) * 90 / table.columns * 0.5f;
        items.Sort(delegate(ItemInfo item1, ItemInfo item2)
        {
            return item1.Item_Id.CompareTo(item2.Item_Id);
        });
        // At most 11 rows of slots are created: with 5 columns and 200 items, 55 objects exist,
        // and the wrap component reuses them for the remaining items.
        int numCount = Mathf.Min(table.columns * 11, items.Count);
        for (int index = 0; index < numCount; index++)
        {
            if (onProcess != null)
            {
                Transform obj = MaterialItem.InstantiateObj();
                // Each new slot is placed in the grid before onProcess binds it to the item at the
                // same index.
                UIUsefulTool.SetGridChild(obj, Table.transform);
                onProcess(items[index], obj);
            }
        }
        table.Reposition();
        var wrap = UnityCommon.AddComponentEx<UIWrapContentEx>(table);
        // When the wrap component brings a reused slot to an index, the same onProcess binds that
        // slot to items[index] of the sorted list.
        wrap.onInitializeItem = (o, index, lastIndex) => { FillRankingData(o.transform, items[index], onProcess); };
        wrap.cellHeight = 105;
        wrap.ColNum = table.columns;
        // Rows are treated as 105 units tall, with as many columns as the table and items.Count
        // entries in all.
        wrap.maxIndex = items.Count;
        wrap.OffsetY = 105;
        wrap.ReStart();
    }

    void FillRankingData(Transform trans, ItemInfo item, Action<ItemInfo, Transform> onProcess)
    {
        if (onProcess != null)
        {
            onProcess(item, trans);
        }
    }

    public void LateUpdate()
    {
    }
}
