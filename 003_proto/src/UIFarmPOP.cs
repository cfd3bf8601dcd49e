/*
 * Popup describing the gather point currently held in DataMgr.Instance.CSPointInfo. Open loads the
 * "FarmPOP" prefab from the "ui.ab" bundle and hands the objects to onLoadRes. The fillContent
 * override caches the point info and calls InitPage. InitPage fills the title, model icon, total
 * and remaining amounts, then calls Init_Res to build four drop-item slots that show a tip while
 * pressed. Clicking the background mask or the back action closes the popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFarmPOP : UIBase
{
    #region Base UI
    private PointInfo m_info;
    /// <summary>
    /// Prefab name looked up inside the "ui.ab" bundle.
    /// </summary>
    private readonly string UIAssetName = "FarmPOP";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(delegate(List<GameObject> gos)
        {
            onLoadRes(gos);
        }
        , "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
        // Read when content is filled, so the popup shows whichever point DataMgr holds at that
        // moment.
        m_info = DataMgr.Instance.CSPointInfo;

        InitPage();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }
    #endregion

    public void InitPage()
    {
        UIEventListener.Get(getChild("Bg_mask")).onClick = OnReturn;

        this.getElement<UILabel>("Lbl_Title").text =FGetTableValue.Get_Gather_point_Name(m_info.CastleId, m_info.Level);

        Transform t_mid = getChild("Mid");

        this.getElement<UISprite>(t_mid, "Icon").spriteName = FGetTableValue.Get_Gather_point_String(m_info.CastleId, "model");

        // The table stores res_amount as text, so it is parsed first; {1:N0} adds group
        // separators, e.g. 150000 prints as "150,000" in an English culture.
        this.getElement<UILabel>(t_mid, "Lbl_info/Lbl_Total").text = string.Format("{0}: {1:N0}", I18N.T("btn_city_management_res_2"), int.Parse(FGetTableValue.Get_Gather_point_String(m_info.CastleId, "res_amount")));
        this.getElement<UILabel>(t_mid, "Lbl_info/Lbl_Left").text = string.Format("{0}: {1:N0}", I18N.T("barbarian_4"), m_info.res_army_count);

        // The point's resource type doubles as a row id in item_bag, and the same small icon is
        // used beside both amount labels.
        string icon_ = ConfigMgr.Instance.getValue((int)m_info.Rtype, "icon_s", "item_bag");

        this.getElement<UISprite>(t_mid, "Lbl_info/icon1").spriteName = icon_;
        this.getElement<UISprite>(t_mid, "Lbl_info/icon2").spriteName = icon_;


        Init_Res();
    }

    public override void ClickReturnBack()
    {
        OnReturn();
    }

    private void Init_Res()
    {
        Dictionary<string, Dictionary<string, string>> table_data = ConfigMgr.Instance.getTable("item_bag");

        this.getElement<UILabel>("Bottom/Lbl_Dis").text = I18N.T("resource point_1");
        Transform t_grid = getChild("Bottom/Grid");

        // Four fixed slots, Icon_item0 to Icon_item3, read from the gather point columns drop1 to
        // drop4 (tt = i + 1).
        for (int i = 0; i < 4; i++)
        {
            string item_tag_spr=string.Format("Icon_item{0}",i);
            string item_quality_spr =string.Format("Icon_item{0}/Box",i);
            string item_lv_lb =string.Format("Icon_item{0}/Lbl",i);

            int tt = i+1;

            int drop_res_id=int.Parse(FGetTableValue.Get_Gather_point_String(m_info.CastleId, "drop"+tt));

            string y_ = "item_bag";
            string q_ = "rare";
            // Ids above 70000 come from item_gem with its "quality" column; all others use
            // item_bag and "rare", e.g. 70001 is a gem and 70000 is not.
            if (drop_res_id > 70000)
            {
                y_ = "item_gem";
                q_ = "quality";
            }
            getElement<UISprite>(t_grid,item_tag_spr).spriteName = ConfigMgr.Instance.getValue(drop_res_id, "icon", y_);
            getElement<UISprite>(t_grid,item_quality_spr).spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(drop_res_id, q_, y_));
            // Indexing the table by the id throws if that id has no row in the chosen table.
            Utils.CreateItemCount(getElement<UISprite>(t_grid,item_quality_spr), ConfigMgr.Instance.getTable(y_)[drop_res_id.ToString()]);

            string item_id_ = drop_res_id.ToString();
            // The localized name is used as a format string, with the item's "lv" value filled
            // into its placeholder.
            UIUsefulTool.DisposeLabelClamp(getElement<UILabel>(t_grid,item_lv_lb), string.Format(I18N.T(ConfigMgr.Instance.getValue(drop_res_id,"key_name",y_)), ConfigMgr.Instance.getValue(drop_res_id, "lv", y_)));
            UISprite temp = this.getElement<UISprite>(t_grid, string.Format("Icon_item{0}", i));

            // Built once per slot and captured by the press handler below, so each slot keeps its
            // own text.
            string showTips = string.Format("{0}\n{1}",I18N.T(ConfigMgr.Instance.getValue(drop_res_id,"key_name",y_)),I18N.T(ConfigMgr.Instance.getValue(item_id_, "key_description", y_, true)));
            // The press state is handed straight to ExplainTips, once on press and once on
            // release.
            UIEventListener.Get(temp).onPress = delegate(GameObject go, bool state)
            {
                Vector2 tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera,go.transform.position);
                // The tip is pinned to x = 0 and raised 55 screen units above the item.
                tipsPostion.x = 0;
                tipsPostion.y += 55;
                UIMgr.Instance.ExplainTips(showTips, state, tipsPostion);
            };
        }
    }
    #region Private Fun
    private void OnReturn()
    {
        Close();
    }
    #endregion
}
