/*
 * Base for list fillers that turn warehouse items into slots under a UITable and keep them in step
 * with EID_ItemInfoUpdate events. Fill(UITable) is the entry point: it records the table and its
 * scroll view, disposes old components, empties the table and asks the subclass to build. After
 * that, additions go back through the subclass Fill, deletions destroy slots and remove categories
 * left empty, and changes re-run Init. ItemDic maps item id to component, CatEquips maps a
 * category index to its ids, and Tabs maps the same index to that category's sub-table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto.new_message;

public abstract class ItemInfoFiller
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

    protected abstract bool Fill(List<ItemInfo> gemList);
    protected abstract bool CreateGemItem();

    protected ItemInfoFiller(Transform title, Transform item)
    {
        Finder = new GameObjectFinder(title);
        MaterialItem = item;
        TopTitle = title;
        // The update handler is registered here and stays registered until Dispose is called.
        AddEventListener();
    }

    private void AddEventListener()
    {
        EventMgr.Instance.AddEventListener<ItemInfoContext>(ECoreEventType.EID_ItemInfoUpdate, OnGemUpdate);
    }

    private void RemoveEventListener()
    {
        EventMgr.Instance.RemoveEventListener<ItemInfoContext>(ECoreEventType.EID_ItemInfoUpdate, OnGemUpdate);
    }

    protected void ClearItems()
    {
        foreach (int id in ItemDic.Keys)
        {
            // For GemFillItem and MaterialFillItem, Dispose does not destroy the slot object; the
            // table's children are removed separately in RealCreateGem.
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
                Log.ETag("equip", "cant found the equipment id {0}", id);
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
            // The slot is destroyed first; DeleteItem then drops its bookkeeping and may destroy
            // the whole category block.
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

        // An id is taken to sit in one category, so the loop stops at the first match; that break
        // also ends enumeration right after CatEquips may have been changed.
        foreach (int key in CatEquips.Keys)
        {
            int index = CatEquips[key].IndexOf(id);
            if (index <= -1)
                continue;
            CatEquips[key].RemoveAt(index);
            if (CatEquips[key].Count == 0)
            {
                if (Tabs.ContainsKey(key))
                {
                    // The tab's parent is the title object built by the subclass, so the heading
                    // goes away together with the emptied sub-table.
                    Tabs[key].transform.parent.DestroyImmediateObj();
                    Tabs.Remove(key);
                }
                CatEquips.Remove(key);
            }
            break;
        }
    }

    protected void ReposTable()
    {
        // Queued on GameMgr rather than run at once; Table is checked when the queued call runs,
        // not at enqueue time.
        GameMgr.Instance.Enqueue(delegate
        {
            if (Table)
            {
                Table.Reposition();
            }
            else
            {
                Log.ETag("gem", "table is null");
            }
        });
    }

    public bool Fill(UITable table)
    {
        bool result = false;
        InitTable(table);
        // Runs before the null check, so a null table still disposes the old components and then
        // returns false.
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
            // Destroys everything under the table at once, category title objects included, before
            // the subclass rebuilds.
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

    void OnGemUpdate(CoreEvent<ItemInfoContext> arg)
    {
        if (arg.Data.AddList != null && arg.Data.AddList.Count > 0)
        {
            // The three lists are handled in the order add, delete, change, and all of them can
            // apply in one event; additions go to the subclass Fill, not to Fill(UITable).
            Fill(arg.Data.AddList);
        }
        if (arg.Data.DeleteList != null && arg.Data.DeleteList.Count > 0)
        {
            DeleteItems(arg.Data.DeleteList);
        }
        if (arg.Data.ChangeList != null && arg.Data.ChangeList.Count > 0)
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

    protected void FillTableItemInfos(List<ItemInfo> items, UITable table, Action<ItemInfo> onProcess)
    {
        int width = table.GetComponent<UIWidget>().width;
        // Columns are one fewer than the number of 90-pixel cells that fit, and the spare width
        // becomes horizontal padding: width 500 gives 5.56, rounded to 6, so 5 columns and
        // padding.x = 0.56*90/5*0.5 = 5.
        float temp = width * 1.0f / 90;
        table.columns = Mathf.RoundToInt(temp) - 1;
        table.padding.x = (temp - table.columns) * 90 / table.columns * 0.5f;
        // Sorts the caller's list in place by ascending Item_Id.
        items.Sort(delegate(ItemInfo a, ItemInfo b)
        {
            return a.Item_Id > b.Item_Id ? 1 : -1;
        });

        for (int index = 0, max = items.Count; index < max; index++)
        {
            if (onProcess != null)
                onProcess(items[index]);
        }
        table.Reposition();
    }

    public void LateUpdate()
    {
        if (View != null)
        {
            float y = View.panel.clipOffset.y;

            foreach (int id in ItemDic.Keys)
            {
                IComponent component = ItemDic[id];
                float posY = component.GetPosY();
                // With clipOffset.y at -200 and a clip height of 400, a slot is shown only while
                // posY lies between -645 and -100; outside that range it is deactivated.
                if (posY - 100f > y)
                {
                    component.Hide();
                }
                else if (posY + 45f < y - View.panel.baseClipRegion.w)
                {
                    component.Hide();
                }
                else
                {
                    component.Show();
                }
            }
        }
    }
}
