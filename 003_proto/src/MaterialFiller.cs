/*
 * Shows the warehouse materials split into one titled table per material category. CreateGemItem
 * checks that the root Table exists, takes every material in the warehouse and hands the list to
 * Fill. Fill puts each material into a bucket by its configured "type" value, from 1 to 6. For
 * each bucket that has items, it reuses or creates a UITable stored in Tabs under that index. It
 * then creates one MaterialFillItem per material, indexed in ItemDic by item id. If the list is
 * empty, OnNoItem runs instead and nothing is built.
 */
using System.Collections.Generic;
using System.Linq;

using proto.new_message;

public class MaterialFiller : ItemInfoFiller
{
    public MaterialFiller(UnityEngine.Transform title, UnityEngine.Transform item)
        : base(title, item)
    {
    }

    /// <summary>
    /// Returns false only when the root Table is missing; otherwise it passes on whatever Fill
    /// returns.
    /// </summary>
    protected override bool CreateGemItem()
    {
        var ret = false;

        if (Table == null)
        {
            Log.ETag("material", "table is null");
            return ret;
        }

        var list = ItemMgr.Instance.MaterialGroupInWarehouse.Values.ToList();
        ret = Fill(list);

        return ret;
    }

    protected override bool Fill(List<ItemInfo> materialList)
    {
        // The space page is closed before the empty check, so it closes on every call, including
        // calls with no materials.
        DataMgr.Instance.CloseSpacePage();

        if (materialList == null || materialList.Count <= 0)
        {
            if (null != OnNoItem)
            {
                OnNoItem();
            }

            return true;
        }

        // Categories are matched as strings, so index 3 becomes "3" through 3 + string.Empty and
        // matches a config type of "3". A material whose type is outside "1" to "6" falls into no
        // bucket and is never shown.
        for (var index = 1; index <= 6; ++index)
        {
            var subMaterial = materialList.FindAll(material => ConfigMgr.Instance.getValue((int) material.Item_Id, "type", "item_material") == index + string.Empty);
            if (subMaterial.Count <= 0)
            {
                continue;
            }

            // The group is registered before its table is looked up, so it stays recorded even
            // when CreateTable fails and the loop moves on.
            Add(index, subMaterial);

            UITable tab;
            // A table created on an earlier call is reused under the same category index rather
            // than given a second title.
            if (!Tabs.ContainsKey(index))
            {
                tab = CreateTable(index);
                if (tab == null)
                {
                    Log.ETag("material", "CreateTable fail index {0}", index);
                    continue;
                }
                Tabs.Add(index, tab);
            }
            else
            {
                tab = Tabs[index];
            }

            FillTableItemInfos(subMaterial, tab, itemInfo =>
                {
                    var modeid = (int) itemInfo.Item_Id;
                    var instance = UnityEngine.UnityEngineExtends.InstantiateObj(MaterialItem);
                    instance.name = modeid + string.Empty;
                    UIUsefulTool.SetGridChild(instance, tab.transform);
                    var fill = new MaterialFillItem(instance);
                    fill.Init(modeid);
                    // Dictionary.Add throws on a repeated key, so each item id may appear only
                    // once across all categories and must not already be in ItemDic.
                    ItemDic.Add(modeid, fill);
                });
        }

        ReposTable();


        return true;
    }

    /// <summary>
    /// Returns null if either template root is missing. Otherwise it clones the title template
    /// under Table and sets its label to the "forge_{index}" text, so index 2 reads "forge_2". It
    /// hides the help node and returns the "table" UITable nested inside the clone.
    /// </summary>
    private UITable CreateTable(int index)
    {
        UITable tab = null;

        if (TopTitle == null)
        {
            Log.ETag("material", "_topTitle is null");
            return tab;
        }

        if (Table == null)
        {
            Log.ETag("material", "_table is null");
            return tab;
        }

        var title = UnityEngine.UnityEngineExtends.InstantiateObj(TopTitle);
        UIUsefulTool.SetGridChild(title, Table.transform);

        var label = Finder.GetElement<UILabel>(title, "Lbl_title");
        label.text = I18N.T(string.Format("forge_{0}", index));

        tab = Finder.GetElement<UITable>(title, "table");
        Finder.GetElement<UnityEngine.Transform>(title, "Help").gameObject.SetActive(false);
        return tab;
    }
}
