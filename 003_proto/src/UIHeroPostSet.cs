/*
 * Lists every row of the hero_job table as a cloned item in a scroll grid, each set up with its
 * post number and hero icon, and closes on the return button or the back action.
 */
using UnityEngine;

public class UIHeroPostSet : UIBase
{
    readonly string UIAssetName = "HeroPostSet";
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata,data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
		// Sets the shared hero-choice mode to post assignment while this page is filled.
		HeroMgr.Instance.CurrentHeroChoiseType = HeroMgr.CommonHeroChoise.SetJob;
        UILabel lbl = this.getElement<UILabel>("Top/Bg/lbl_Title");
        lbl.text = I18N.T("hero_attribute_5");

        var btn_close = this.getElement<UIButton>("Top/Btn_Return");
        var grid = this.getElement<UIGrid>("PosScrollView/UIGrid");
        
        var temp = this.getChild("HeroPostSet_Item");
        SetButtonClickEvent(btn_close, Close);
        var table = ConfigMgr.Instance.getTable("hero_job");
        foreach (var item in table)
        {
            // A failed clone, or a clone without HeroPosItem, is logged and skipped, so the list
            // can have fewer items than the table has rows.
            var temp_obj = temp.InstantiateObj();
            if (temp_obj == null)
            {
                Log.ETag(LogTag.assets, "属性项克隆失败");
                continue;
            }

            temp_obj.transform.parent = grid.gameObject.transform;
            temp_obj.transform.localPosition = Vector3.zero;
            temp_obj.transform.localScale = Vector3.one;

            var heroPosItem = temp_obj.GetComponent<HeroPosItem>();
            if (heroPosItem == null)
            {
                Log.ETag(LogTag.assets, "属性项不包含HeroPosItem组件");
                continue;
            }

            // Table keys must parse as integers; the key is the post number passed to both calls.
            heroPosItem.SetJobItemInfo(int.Parse(item.Key), item.Value);
            heroPosItem.SetHeroIcon(int.Parse(item.Key));
        }

        // Flags the grid to lay out the newly added items.
        grid.repositionNow = true;
    }

    public override void ClickReturnBack()
    {
        Close();
    }
}
