/*
 * Lists warehouse materials in the single root Table, sorted by item id. CreateGemItem applies
 * ItemFilter when one is set before calling Fill, and an empty result goes to OnNoItem. Fill sorts
 * the list and lets FillTableItemInfos supply a slot object for each material. It binds a
 * MaterialFillItem to that slot and records it in ItemDic by item id, overwriting any entry
 * already under that id.
 */
using System.Collections.Generic;
using System.Linq;
using proto.new_message;


public class MaterialFillerEx : ItemInfoFillerEx
{

    public MaterialFillerEx(UnityEngine.Transform title, UnityEngine.Transform item)
        : base(title, item)
    {

    }



    protected override bool CreateGemItem()
    {
        var ret = false;



        if (Table == null)
        {
            Log.ETag("material", "table is null");
            return ret;
        }



        var list = ItemMgr.Instance.MaterialGroupInWarehouse.Values.ToList();

        if (ItemFilter != null)
        {
            // FindAll keeps only the materials for which the predicate returns true, and returns a
            // new list.
            list = list.FindAll(ItemFilter);
        }
        ret = Fill(list);

        return ret;
    }

    protected override bool Fill(List<ItemInfo> materialList)
    {
        DataMgr.Instance.CloseSpacePage();

        if (materialList == null || materialList.Count <= 0)
        {
            if (null != OnNoItem)
            {
                OnNoItem();
            }

            return true;
        }
        // The sort is in place and ascending by Item_Id, so the list the caller passed in is
        // reordered as well.
        materialList.Sort((item1, item2) => { return item1.Item_Id.CompareTo(item2.Item_Id); });
        FillTableItemInfos(materialList, Table, (iteminfo, obj) =>
        {
            var modeid = (int) iteminfo.Item_Id;
           IComponent fillItem;
            // A recycled slot may come back with an id already seen, so the cached entry is
            // replaced with one bound to the supplied slot.
            if (ItemDic.ContainsKey(modeid))
            {
                fillItem = new MaterialFillItem(obj);
                ItemDic[modeid] = fillItem;
            }
            else
            {
                 fillItem = new MaterialFillItem(obj);
                ItemDic.Add(modeid, fillItem);
            }
            // Init runs after the dictionary entry is set, for both the new and the replaced case,
            // so the slot always shows the current id.
            fillItem.Init(modeid);
             
                });
    
         
     
        ReposTable();


        return true;
    }


}
