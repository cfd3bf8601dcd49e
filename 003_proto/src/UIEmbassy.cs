/*
 * Shows the players who sent aid troops to this castle. Each player gets one entry that can be
 * folded open or shut and lists that player's troop types and counts. A total of all aid is shown
 * against the castle's aid capacity, with a button to send every aiding army home. Open loads the
 * UI asset, then fillContent caches the template widgets and calls Init_Army_Item. That method
 * fills a template, clones it for each player and nests army-row clones through Init_Detial_Army.
 * Each clone is wrapped in a UIEmbassy_Item held in _listItems by index, and Fold_Item uses that
 * index later to expand or collapse the entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIEmbassy : UIBase
{
    /// <summary>
    /// Background height of a collapsed entry; the expanded height adds that entry's PosOffset on
    /// top.
    /// </summary>
    private const int MBgMinHeight = 60;
    /// <summary>
    /// Y position of the Total row in a collapsed entry; expanding moves it down by PosOffset.
    /// </summary>
    private const float MTotalMinY = -90f;
    /// <summary>
    /// Vertical space taken by one army row, used to work out how far an entry grows when expanded.
    /// </summary>
    private const int ArmyItemHeight = 32;

    /// <summary>
    /// Kept in the same order as _mInfo, so the index bound to each title button selects the
    /// matching entry.
    /// </summary>
    readonly List<UIEmbassy_Item> _listItems = new List<UIEmbassy_Item>();
    List<Player_AidArmy> _mInfo = new List<Player_AidArmy>();

    /// <summary>
    /// Running sum of Total_Num over all aiding players, shown against MAX_AID_CAP.
    /// </summary>
    private int _mTCount;
    private Transform _mTGrid;
    private Transform _mItem;
    private UILabel _mLblName;
    private UISprite _mSprRank;
    private UILabel _mItemTotalNum;
    private Transform _mArmyItem;
    private UILabel _mArmyName;
    private UILabel _mArmyNum;

    private UIButton _btnRepatriate;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "EmbassyUI");
    }

    protected override void fillContent()
    {
        _mInfo = GetArgData<List<Player_AidArmy>>();

        getElement<UILabel>("Top_title/Bg/lbl_Title").text = I18N.T("74");

        SetButtonClickEvent(getElement<UIButton>("Top_title/Btn_Return"), Btn_ClosePanel);

        _mTGrid = getChild("Drag_panel/Panel/Grid");
        _mItem = getChild("Item");
        _mLblName = getElement<UILabel>(_mItem, "Lbl_name");
        _mSprRank = getElement<UISprite>(_mItem, "Icon_Rank");
        getElement<UILabel>(_mItem, "Total/Lbl_Dis").text = I18N.T("union_battle_42");
        _mItemTotalNum = getElement<UILabel>(_mItem, "Total/Lbl_num");

        _mArmyItem = getChild("Army");
        _mArmyName = getElement<UILabel>(_mArmyItem, "Lbl_name");
        _mArmyNum = getElement<UILabel>(_mArmyItem, "Lbl_num");
         _btnRepatriate = getElement<UIButton>("Bottom_Btn/Btn_dissolution");
        getElement<UILabel>(_btnRepatriate.transform, "Lbl_War").text = I18N.T("union_battle_43");
        SetButtonClickEvent(_btnRepatriate, Btn_Dissolution);

        Init_Army_Item();
    }

    public override void  ClickReturnBack()
    {
        Btn_ClosePanel();
    }

    private void Init_Army_Item()
    {
        for (int i = 0; i < _mInfo.Count; i++)
        {
            // The labels written here belong to the template _mItem, so the clone made just below
            // carries this player's name, rank icon and total.
            _mLblName.text = _mInfo[i].player_name;
            _mSprRank.spriteName = string.Format("Spr_LianMeng_{0}", _mInfo[i].league_Rank);
            _mItemTotalNum.text = _mInfo[i].Total_Num.ToString("N0");

            Transform go = _mItem.InstantiateObj();
            UIGrid grid = getElement<UIGrid>(go, "Grid");
            UIWidget widget = go.GetComponent<UIWidget>();
            UISprite bg = getElement<UISprite>(go, "Bg");
            UISprite btn = getElement<UISprite>(go, "Btn_Open");
            GameObject total = go.FindChild("Total").gameObject;

            // Binds the index i so that Fold_Item knows which entry was clicked.
            SetButtonClickEvent<int>(getElement<UIButton>(go, "Bg_title"), Fold_Item, i);
            Init_Detial_Army(_mInfo[i].aid_list, grid);
            UIUsefulTool.SetGridChild(go, _mTGrid, true);

            // Each entry's top is anchored to the previous entry so later entries follow when one
            // above changes height; the first entry has nothing to anchor to.
            if (i > 0)
                widget.topAnchor.Set(_listItems[i - 1].MGo, 0, 0);

            UIEmbassy_Item item = new UIEmbassy_Item(go, grid, widget, bg, btn, total);
            // How far the entry grows when opened, e.g. 3 army types give 3 × 32 = 96.
            item.PosOffset = ArmyItemHeight * _mInfo[i].aid_list.Count;
            _listItems.Add(item);

            _mTCount += _mInfo[i].Total_Num;
        }


        getElement<UILabel>("Top_info/Info/Bar_left/Lbl_num").text = string.Format("{0:N0}/{1:N0}", _mTCount,
            DataMgr.CurCastleInfo.MAX_AID_CAP);

        // With no aid at all, repatriation is disabled and DataMgr's space page is shown with text
        // key union_battle_57; Btn_ClosePanel closes that page again.
        if (_mTCount == 0)
        {
            _btnRepatriate.isEnabled = false;
            DataMgr.Instance.whetherOpenSpacePage(0, "union_battle_57",true,-80);
        }
    }

    /// <summary>
    /// Writes each army's name and count into the template row before cloning it into the given
    /// grid; repositionNow is set once after all rows so the grid lays them out together.
    /// </summary>
    private void Init_Detial_Army(List<Army_Info> ainfos, UIGrid grid)
    {
        for (int i = 0; i < ainfos.Count; i++)
        {
            _mArmyName.text = I18N.T(ConfigMgr.Instance.getValue(ainfos[i].AID, "key_name", "fight_arms"));
            _mArmyNum.text = ainfos[i].ACount.ToString("N0");

            Transform t = _mArmyItem.InstantiateObj();
            UIUsefulTool.SetGridChild(t, grid.transform, true);
        }
        grid.repositionNow = true;
    }

    /// <summary>
    /// Toggles one entry. Example with PosOffset 96: opening sets the background to 60 + 96 = 156
    /// and moves Total to -90 - 96 = -186; closing restores 60 and -90.
    /// </summary>
    private void Fold_Item(int num)
    {
        if (_listItems[num].ItemOpend)
        {
            _listItems[num].MItemBg.height = MBgMinHeight;
            _listItems[num].MSprBtn.spriteName = "Spr_LianMengChengYuan_JianTou2";
            _listItems[num].MItemTotal.transform.localPosition = new Vector3(0, MTotalMinY, 0);
        }
        else
        {
            _listItems[num].MItemBg.height = MBgMinHeight + _listItems[num].PosOffset;
            _listItems[num].MSprBtn.spriteName = "Spr_LianMengChengYuan_JianTou";
            _listItems[num].MItemTotal.transform.localPosition = new Vector3(0, MTotalMinY - _listItems[num].PosOffset, 0);
        }

        // Grid visibility and the flag flip both use the state from before this click, so they
        // must stay after the branch, with the flag flipped last.
        _listItems[num].MItemGrid.gameObject.SetActive(!_listItems[num].ItemOpend);
        _listItems[num].ItemOpend = !_listItems[num].ItemOpend;
    }

    private void Btn_Dissolution()
    {
       // Shows a confirmation dialog whose choice is passed to ButtonOnCallback.
       UIMgr.Instance.PopupDialog(ButtonOnCallback, I18N.T("alliance_administration_11_1"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("union_battle_44"));
    }

    void ButtonOnCallback(int ret)
    {
        // Only result 1 sends the repatriate-all request; any other result just dismisses.
        if (ret == 1)
        {
            NetMgr.Instance.UINetCastleMsg.Aid_Army_All_Repatriate_Request();
        }
    }

    private void Btn_ClosePanel()
    {
        // Also closes the space page that may have been opened for the empty case.
        Close();
        DataMgr.Instance.CloseSpacePage();
    }
}

/// <summary>
/// Holds the widgets of one cloned entry together with its fold state and PosOffset; ItemOpend
/// starts false until Fold_Item flips it.
/// </summary>
public class UIEmbassy_Item
{
    public Transform MGo;
    public UIGrid MItemGrid;
    public UIWidget MItemWidget;
    public UISprite MItemBg;
    public UISprite MSprBtn;
    public GameObject MItemTotal;
    public bool ItemOpend;
    public int PosOffset;

    public UIEmbassy_Item(Transform go, UIGrid grid, UIWidget widget, UISprite bg, UISprite btn, GameObject total)
    {
        MGo = go;
        MItemGrid = grid;
        MItemWidget = widget;
        MItemBg = bg;
        MSprBtn = btn;
        MItemTotal = total;
    }
}
