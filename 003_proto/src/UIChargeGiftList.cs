/*
 * Shop window with three tabs: timed activity gifts, permanent gold packages and privilege
 * details. fillContent wires the toggles so each change shows the active toggle's panel. It fills
 * the privilege header with level, progress slider and gold still needed, then fills both grids.
 * UpdateGiftList instantiates a package prefab for each TickMgr activity item whose Bg is loaded.
 * LoadPermantGift clones a template for each gold_package_permanent row and keeps the resulting
 * ChargeForItem objects in _items. Both build inside ChargeGiftListMsg.LoadPackages callbacks and
 * queue their final layout on GameMgr. The extended UI camera is disabled after filling and
 * re-enabled by CloseWindow.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIChargeGiftList : UIBase
{
    private Transform _grid1;
    private Transform _grid2;
    private Transform _itemBottom;
    private int _maxLevel;
    UiPrivilegeDetailsEx _privilegeDetailsEx;


    protected override void addEventListener()
    {
        EventSysteam.OnUpdatePrivilege += UpdatePrivilege;
        TickMgr.Instance.OnRefreshGiftList += UpdateGiftList;
    }

    UILabel _title;
    UISlider _slider;
    Transform _secondPop;
    UIToggle _toggle1, _toggle2, _toggle3;
    private UnityEngine.GameObject _panel1;
    private UnityEngine.GameObject _panel2;
    private UnityEngine.GameObject _panel3;

    void ShowPanel(UnityEngine.GameObject go, bool show)
    {
        // SetActive is called only when the state actually differs.
        if (go.activeSelf != show)
        {
            go.SetActive(show);
        }
    }

    void ClickToggle()
    {
        // Any toggle change re-syncs all three panels. The privilege details are re-initialised
        // whenever the third tab is on.
        ShowPanel(_panel1, _toggle1.value);
        ShowPanel(_panel2, _toggle2.value);
        ShowPanel(_panel3, _toggle3.value);
        if (_toggle3.value && _privilegeDetailsEx != null)
        {
            _privilegeDetailsEx.Init();
        }
    }

    /// <summary>
    /// Holds one entry per permanent-gift row; ClearItems disposes them.
    /// </summary>
    private List<ChargeForItem> _items = new List<ChargeForItem>();

    protected override void fillContent()
    {
        _maxLevel = ChargeGiftListMsg.GetMaxPrivilegeLevel();
        _grid1 = getChild("panel1/Panel/Grid");
        _grid2 = getChild("panel2/Panel/Grid");
        // The template sits inside grid2 itself, and its clones are added to the same grid.
        _itemBottom = getChild(_grid2, "bottom");
        _title = this.getElement<UILabel>("Top_title/Bg/lbl_Title");
        _title.text = I18N.T("shop_1");
        _slider = getElement<UISlider>("Upper_Bg/ProgressBar");
        _secondPop = getElement<UnityEngine.Transform>("POP");
        _toggle1 = getElement<UIToggle>("Btn1");
        _toggle2 = getElement<UIToggle>("Btn2");
        _toggle3 = getElement<UIToggle>("Btn3");
        _panel1 = getChild("panel1").gameObject;
        _panel2 = getChild("panel2").gameObject;
        _panel3 = getChild("panel3").gameObject;
        _toggle1.onChange.Add(new EventDelegate(ClickToggle));
        _toggle2.onChange.Add(new EventDelegate(ClickToggle));
        _toggle3.onChange.Add(new EventDelegate(ClickToggle));

        SetText(_toggle1.transform, "Label", "shop_gold_tab_1");
        SetText(_toggle2.transform, "Label", "shop_gold_tab_2");
        SetText(_toggle3.transform, "Label", "shop_gold_tab_3");

        var lbl = getElement<UILabel>("Btn1/Btn_send_Invit/Label");
        lbl.text = I18N.T("shop_gold_tab_1");
        lbl = getElement<UILabel>("Btn2/Btn_Invitor/Label");
        lbl.text = I18N.T("shop_gold_tab_2");
        lbl = getElement<UILabel>("Btn3/Btn_record/Label");
        lbl.text = I18N.T("shop_gold_tab_3");
        // Runs after _slider is set and _maxLevel is read, both of which it depends on.
        UpdatePrivilege();
        UIEventListener.Get(getChild("Top_title/Btn_Return")).onClick = CloseWindow;
        Transform obj = getChild("Upper_Bg");
        SetButtonClickEvent(obj, ClickPrivileg);

        // Both grids are filled here, and panel3's details are built after them.
        UpdateGiftList();
        LoadPermantGift();
        Transform p3r = getChild("panel3/root");
        _privilegeDetailsEx = new UiPrivilegeDetailsEx(p3r);
        _privilegeDetailsEx.Show();
    }

    protected override void UserGameDataChanged(UserGameContext context)
    {
        if (context.Att == UserGameDataAtt.FirstPay)
        {
        }
    }


    void UpdatePrivilege()
    {
        // Privilege events can arrive before fillContent has found the slider.
        if (_slider == null)
            return;
        // Progress is exp over the total needed, e.g. 300 of 1200 gives 0.25.
        _slider.value = DataMgr.Instance.UserData.PrivilegeExp * 1.0f / ChargeGiftListMsg.GetTotalNeedPrivilegeExp();
        Log.D(string.Format("玩家特权等级{0},从Lv.{1}升级到Lv.{2}总共需要充值{3}金币,已经充值{4}金币,还需要充值{5}金币",
                   DataMgr.Instance.UserData.Privilege, DataMgr.Instance.UserData.Privilege, DataMgr.Instance.UserData.Privilege + 1, ChargeGiftListMsg.GetTotalNeedPrivilegeExp(), DataMgr.Instance.UserData.PrivilegeExp, ChargeGiftListMsg.GetTotalNeedPrivilegeExp() - DataMgr.Instance.UserData.PrivilegeExp));
        UILabel lbl = getElement<UILabel>("Upper_Bg/Label_name");
        lbl.text = string.Format("{0}Lv.{1}", I18N.T("shop_2"), DataMgr.Instance.UserData.Privilege);
        lbl = getElement<UILabel>("Upper_Bg/Label_Strength");
        if (DataMgr.Instance.UserData.Privilege < _maxLevel)
        {
            // shop_3 receives the remaining gold and the next level: needing 1200 with 300 paid
            // gives 900 and Privilege + 1.
            lbl.text = string.Format(I18N.T("shop_3"), ((ChargeGiftListMsg.GetTotalNeedPrivilegeExp() - DataMgr.Instance.UserData.PrivilegeExp).ToPermil()), (DataMgr.Instance.UserData.Privilege + 1));
        }
        else
        {
            lbl.text = I18N.T("player_levelup_tips_4");
            // At or above the max level the label shows the max-level text and the slider is
            // emptied.
            _slider.value = 0;
        }
    }
    public override void ClickReturnBack()
    {
        // The back action first closes the POP layer if it is showing, and only otherwise closes
        // the window.
        if (_secondPop && _secondPop.gameObject.activeSelf)
        {
            _secondPop.gameObject.SetActive(false);
        }
        else
        {
            CloseWindow();
        }
    }

    void ClearItems()
    {
        if (_items.Count > 0)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                _items[i].Dispose();
            }
            _items.Clear();
        }
    }

    public override void Dispose()
    {
        ClearItems();
        base.Dispose();
    }

    void LoadPermantGift()
    {
        StartCoroutine(ChargeGiftListMsg.LoadPackages(() =>
        {
            var table = _grid2.GetComponent<UIGrid>();
            // With hideInactive the grid lays out only active children.
            table.hideInactive = true;
            table.Reposition();
            var tab = ConfigMgr.Instance.getTable("gold_package_permanent");
            var keys = tab.Keys.ToList();
            ChargeForItem item = new ChargeForItem();
            // Clearing before adding keeps repeated loads from holding stale ChargeForItem
            // objects.
            ClearItems();
            Transform go;
            for (int i = 0, max = keys.Count; i < max; i++)
            {
                go = UnityEngineExtends.InstantiateObj(_itemBottom);
                UIUsefulTool.SetGridChild(go, _grid2);
                string key = keys[i];
                // Each item is a Clone of the previous one; the first comes from a fresh instance.
                // The second Init argument is 12 plus the index, so the third row gets 14.
                item = item.Clone();
                item.Id = int.Parse(key);
                item.Init(go, 12 + i);
                _items.Add(item);
            }
            GameMgr.Instance.Enqueue(null);
            // Layout is queued on GameMgr behind a null entry rather than run at once. The table
            // check skips it if the grid has been destroyed by then.
            GameMgr.Instance.Enqueue(() =>
            {
                if (table)
                {
                    table.Reposition();
                    table.transform.parent.GetComponent<UIScrollView>().ResetPosition();
                }
            });
        }));
    }

    void UpdateGiftList()
    {
        // The gift-list event can fire before fillContent or after the grid is gone.
        if (_grid1 == null)
        {
            Log.W("UpdateGiftList _grid 为空 ");
            return;
        }
        Log.W("UpdateGiftList ActivityItems 个数:" + TickMgr.Instance.ActivityItems.Count);
        // Old entries are removed immediately, so an empty activity list leaves the tab empty.
        _grid1.RemoveAllChildImmediate();
        if (TickMgr.Instance.ActivityItems.Count > 0)
        {
            StartCoroutine(ChargeGiftListMsg.LoadPackages(() =>
            {
                var table = _grid1.GetComponent<UITable>();
                table.Reposition();
                int depth = _grid1.parent.GetComponent<UIPanel>().depth;
                for (int i = 0, max = TickMgr.Instance.ActivityItems.Count; i < max; i++)
                {
                    ChargeActivityItem item = TickMgr.Instance.ActivityItems[i];
                    // Items whose Bg has no loaded package prefab are skipped.
                    if (!ChargeGiftListMsg._packages.ContainsKey(item.Bg))
                        continue;
                    Transform go = UnityEngineExtends.InstantiateObj(ChargeGiftListMsg._packages[item.Bg]);
                    UIUsefulTool.SetGridChild(go, _grid1);
                    UIPanel panel = go.GetComponent<UIPanel>();
                    // Any UIPanel on the clone is removed, and the item is given the parent
                    // panel's depth plus 1.
                    if (panel)
                    {
                        panel.DestroyComponent();
                    }
                    item.Init(go, depth + 1);
                }
                GameMgr.Instance.Enqueue(null);
                GameMgr.Instance.Enqueue(() =>
                {
                    if (_grid1)
                    {
                        _grid1.GetComponent<UITable>().Reposition();
                        _grid1.parent.GetComponent<UIScrollView>().ResetPosition();
                    }
                });
            }));
        }
    }
    void CloseWindow()
    {
        // Re-enables the extended UI camera that afterFillContent turned off. Both the back action
        // and the return button close through here.
        Director.Instance.SetCameraEnable(CameraType.ExtendUiCamera, true);
        Close();
    }

    protected override void handleLanguage()
    { }

    protected override void removeEventListener()
    {
        EventSysteam.OnUpdatePrivilege -= UpdatePrivilege;
        // Unsubscribes from TickMgr only while its instance still exists.
        if (TickMgr.Instance)
        {
            TickMgr.Instance.OnRefreshGiftList -= UpdateGiftList;
        }
    }

    protected override void afterFillContent()
    {
        Director.Instance.SetCameraEnable(CameraType.ExtendUiCamera, false);
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Buy_giftUI");
    }

    void ClickPrivileg()
    {
        UIMgr.Instance.Open(EUIPage.UI_Privilege_Details);
    }
}
