/*
 * Lists the passive bonus of every magic card unlocked for the current castle. fillContent sets
 * the title texts and hides the LblItem template. It then clones one row per card from that
 * castle's Dic_UnLock_cards into the grid and repositions the grid, and SetInfo fills each row
 * from the magic_exp table.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 魔法增益界面
/// </summary>
public class UIMagicBuff : UIBase
{
    const string UIAssetName = "Magic_BuffUI";
    private UIGrid grid;
    private UnityEngine.Transform item;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        base.fillContent();
        UIButton btn_Back = getElement<UIButton>("Title/btn_Back");
        SetButtonClickEvent(btn_Back, Close);
        UILabel lbl_Title = getElement<UILabel>("Title/lbl_Title");
        lbl_Title.text = I18N.T("magic_name_59");
        UILabel lbl_des = getElement<UILabel>("upper/Label");
        lbl_des.text = I18N.T("magic_name_60");
        grid = getElement<UIGrid>("Detial_Grid/DetialPanel/Grid");
        item = getChild(grid.transform, "LblItem");
        item.gameObject.SetActive(false);


        List<MagicCard> cards = new List<MagicCard>(DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].Dic_UnLock_cards.Values);
        for (int i = 0; i < cards.Count; i++)
        {
            UnityEngine.Transform group = UnityEngine.UnityEngineExtends.InstantiateObj(item);
            group.SetGridChild(grid.transform);
            SetInfo(group, cards[i]);
        }
        grid.Reposition();

    }

    void SetInfo(UnityEngine.Transform go, MagicCard card)
    {
        UILabel lbl_Type = go.FindChild("lbl_name").GetComponent<UILabel>();
        lbl_Type.text = GetDesc(card);
        UILabel lbl_Value = go.FindChild("lbl_value").GetComponent<UILabel>();
        lbl_Value.text = GetPercentage(card) + "%";
    }


    double GetPercentage(MagicCard info)
    {
        // Rows are keyed by id * 1000 + level, so id 7 at level 3 reads row 7003. Multiplying by
        // 100 and dividing by 10000 turns a passive_value of 250 into 2.5, rounded to four
        // decimals.
        int id = info.id * 1000 + info.level;
        int value = int.Parse(ConfigMgr.Instance.getValue(id, "passive_value", "magic_exp"));
        double val = Math.Round(value * 100f / 10000f, 4);
        return val;
    }


    string GetDesc(MagicCard info)
    {
        int id = info.id * 1000 + info.level;
        // The passive entry, prefixed with b_, forms the localisation key for the row's
        // description.
        string tkey = ConfigMgr.Instance.getValue(id, "passive", "magic_exp");
        tkey = I18N.T("b_" + tkey);
        return tkey;
    }
}
