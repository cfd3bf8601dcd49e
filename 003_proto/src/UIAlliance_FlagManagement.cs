/*
 * Drives the alliance flag customisation panel: a working copy of the flag (`m_info`) is edited
 * through rows of choice and colour toggles and shown live on a `LeagueFlag_Item` preview.
 * `fillContent` copies the passed flag twice, once into the working copy and once into an
 * untouched snapshot, then builds the UI while `isOpenPage` suppresses toggle events. Choice rows
 * charge gold only when they differ from the snapshot, and the summed cost is checked against the
 * user's gold before `Set_League_Flag_Request` is sent. Colour rows either take a table colour or
 * open an RGB pop-up whose sliders and inputs write straight into the working copy's colour array.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_FlagManagement : UIBase
{
    private readonly string UIAssetName = "Alliance_FlagManagement";

    /// <summary>
    /// Snapshot of the flag as opened; choice handlers compare against it so that picking the
    /// original option again costs zero.
    /// </summary>
    LeagueFlagInfo m_Original_info = new LeagueFlagInfo(); // 原始联盟旗帜    
    /// <summary>
    /// Working copy that all edits go into and that is sent on confirm; its arrays are filled
    /// element-wise so the caller's `LeagueFlagInfo` is never edited.
    /// </summary>
    LeagueFlagInfo m_info = new LeagueFlagInfo(); // 新联盟旗帜旗帜数据
    LeagueFlag_Item m_Flag_Item;  // 联盟旗帜整体

    private UIGrid m_Panel_Grid; // 选配内容区域
    private Transform m_Panel_Item;// 选配内容
    private Transform m_choice_Item;  // 选配
    private Transform m_color_Item; // 颜色
    private UISprite m_spr_choice;//选配icon
    /// <summary>
    /// Second-colour row items whose `Block` overlay is shown or hidden together when the
    /// background type changes.
    /// </summary>
    List<Alliance_FlagManagement_citem> List_Color2 = new List<Alliance_FlagManagement_citem>();
    /// <summary>
    /// Number of rows in the `union_flag_colour` table; colour rows hold this many preset items
    /// plus one custom item at index `color_v_count`.
    /// </summary>
    private int color_v_count;//配色数量

    private UILabel m_lbl_Cost_Gold; // 花费GOLD
    private UIButton m_Btn_Change; // 更改按钮
    /// <summary>
    /// Gold per changed part, by slot: 0 for row 0, 1 for row 1, 2 for row 4 and 3 for row 6;
    /// `Update_Cost` sums them.
    /// </summary>
    private int[] m_changitem_cost = new int[4];  //修改的
    private long m_Cost_Gold;  // 花费GOLD
    /// <summary>
    /// True only between `fillContent` and `afterFillContent`, so toggles switched on by
    /// `startsActive` during the build do not count as user edits.
    /// </summary>
    private bool isOpenPage = false; // 是否页面初始化

    /// <summary>
    /// Reset to true before each colour row; a preset matching the flag clears it, and if none
    /// matches, the trailing custom item starts selected.
    /// </summary>
    private bool _choice_Customer = true;   //默认显示 色彩自定义？

    /// <summary>
    /// Latches on the first edit so the change button is enabled only once anything has been
    /// touched.
    /// </summary>
    private bool have_item_choice = false; //  是否改变过选配 

    /*******************颜色********************************/
    private GameObject m_ColorPanel;
    UISlider[] m_Color_Slider = new UISlider[3];
    UIInput[] m_Color_Input = new UIInput[3];
    /// <summary>
    /// Set when the input field has focus, so a slider change caused by typing does not write its
    /// value back into the field.
    /// </summary>
    private bool isInputChanged = false;   // 是否按钮操作引起了进度条变化
    /// <summary>
    /// Raised while the pop-up's sliders and inputs are being filled, so their change handlers
    /// ignore those programmatic writes.
    /// </summary>
    private bool isOpenPop = false; // 颜色框是否打开状态
    /// <summary>
    /// After `Open_PopUp` this is the same array as the working copy's colour being edited, so
    /// input changes modify `m_info` directly.
    /// </summary>
    int[] m_Color_Value = new int[3];   // 当前颜色数值
    private int m_Ipt_Count = 0;
    /// <summary>
    /// Row index (2, 3 or 5) of the last colour toggle, selecting which colour array `Update_Color`
    /// writes and which preview part is redrawn.
    /// </summary>
    int Color_Pop_State = 0;     //打开颜色框狀態


    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }

    // UI打开（UIMgr中判断调用）
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Requests the panel prefab by name from `ui.ab`, with `onLoadRes` as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        // Order matters: the copy must exist before the snapshot is taken from it and before
        // `InitFields` builds toggles that compare against it.
        Copy_Data(GetArgData<LeagueFlagInfo>());
        isOpenPage = true;
        Original_Data();
        InitFields();
    }

    protected override void handleLanguage()
    {
        
    }

    protected override void removeEventListener()
    {
    }
    protected override void afterFillContent()
    {
        isOpenPage = false;
        // Build-time suppression ends here; the alliance management page stays hidden while this
        // panel is up.
        Show_Hide_Page(false);
    }
    public override void Dispose()
    {
        // Restores the page hidden in `afterFillContent` before references are released.
        Show_Hide_Page(true);
        m_Flag_Item = null;
        m_Panel_Item = null;
        m_choice_Item = null;
        m_spr_choice = null;
        m_color_Item = null;
        m_lbl_Cost_Gold = null;
        m_Btn_Change = null;
        m_info = null;
        List_Color2 = null;
        m_changitem_cost = null;
        m_ColorPanel = null;
        m_Color_Slider = null;
        m_Color_Input = null;
        m_Color_Value = null;
        m_changitem_cost = null;
        base.Dispose();
    }

    /// <summary>
    /// Copies each array element-wise into `m_info`'s existing arrays, which must be at least as
    /// long as the source's.
    /// </summary>
    private void Copy_Data(LeagueFlagInfo _info)    // 数据复制
    {
        for (int i = 0; i < _info.flag_value_id.Length; i++)
        {
            m_info.flag_value_id[i] = _info.flag_value_id[i];
        }
        for (int k = 0; k < _info.bg_color1.Length; k++)
        {
            m_info.bg_color1[k] = _info.bg_color1[k];
        }
        for (int p = 0; p < _info.bg_color2.Length; p++)
        {
            m_info.bg_color2[p] = _info.bg_color2[p];
        }
        for (int t = 0; t < _info.Logo_color.Length; t++)
        {
            m_info.Logo_color[t] = _info.Logo_color[t];
        }
    }

    /// <summary>
    /// Takes the snapshot from the already-copied working data, giving `m_Original_info` its own
    /// arrays.
    /// </summary>
    private void Original_Data()    // 数据复制
    {
        for (int i = 0; i < m_info.flag_value_id.Length; i++)
        {
            m_Original_info.flag_value_id[i] = m_info.flag_value_id[i];
        }
        for (int k = 0; k < m_info.bg_color1.Length; k++)
        {
            m_Original_info.bg_color1[k] = m_info.bg_color1[k];
        }
        for (int p = 0; p < m_info.bg_color2.Length; p++)
        {
            m_Original_info.bg_color2[p] = m_info.bg_color2[p];
        }
        for (int t = 0; t < m_info.Logo_color.Length; t++)
        {
            m_Original_info.Logo_color[t] = m_info.Logo_color[t];
        }
    }

    // ------------------初始化--------------------------
    private void InitFields()
    {
        BtnCharge = getElement<UIButton>("Top/Btn_Charge");
        // Shows the user's current gold with thousands separators, matching the cost label format.
        getElement<UILabel>("Top/Btn_Charge/Label").text = DataMgr.Instance.UserData.Gold.ToString("N0");

        getElement<UILabel>("Top/Bg/lbl_Title").text = I18N.T("union_flag_1"); //"联盟旗帜定制"

        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), Btn_ClosePanel);
        m_Panel_Grid = getElement<UIGrid>("Mid/DragPanel/Panel/Grid");
        m_Panel_Item = getChild("item_Panel");

        m_choice_Item = getChild("item_Choice");
        m_spr_choice = getElement<UISprite>(m_choice_Item, "icon");

        m_color_Item = getChild("item_Color");
        SetButtonClickEvent(getElement<UIButton>(m_color_Item, "Block"), Btn_Color_Block);
        /*******************底部********************************/
        m_Btn_Change = getElement<UIButton>("Bottom/ChangeButton");
        m_lbl_Cost_Gold = getElement<UILabel>(m_Btn_Change.transform, "lbl_GoldNum");
        getElement<UILabel>(m_Btn_Change.transform, "lbl_Name").text = I18N.T("union_flag_3"); ;// 更换旗帜
        SetButtonClickEvent(m_Btn_Change, Btn_ChangeFlag);
        // Disabled until the first edit is made; see `have_item_choice`.
        m_Btn_Change.isEnabled = false;

        m_Flag_Item = getChild("FlagItem").gameObject.AddComponent<LeagueFlag_Item>();
        // The preview is bound to the working copy; later `Update_flag_item` calls redraw it after
        // edits.
        m_Flag_Item.InitFields(m_info, 3300);
        /*******************上部********************************/
        Init_Item();
        Init_Pop();
        // Key 201 in row 1 is the single-colour background type, so the second-colour row starts
        // blocked.
        if (m_info.flag_value_id[1] == 201)
        {
            Set_BG_Color2_State(false);
        }
    }
    //------------------初始化--Panel------------------------
    private void Init_Item()
    {
        color_v_count = ConfigMgr.Instance.getTable("union_flag_colour").Count;
        int id = 1;
        // Builds seven rows. Rows 0, 1, 4 and 6 are table choices and rows 2, 3 and 5 are colours;
        // a row's index is also its `flag_value_id` slot.
        for (int i = 0; i < 7; i++)
        {
            int J;
            var m_obj = m_Panel_Item.InstantiateObj();
            m_obj.SetGridChild(m_Panel_Grid.transform);
            UIScrollView _scroll = getElement<UIScrollView>(m_obj.transform, "OptionPanel");
            UIGrid _grid = getElement<UIGrid>(m_obj.transform, "OptionPanel/OptionGrid");

            if (i != 2 && i != 3 && i != 5)
            {
                // Choice rows use consecutive hundreds blocks in order: row 0 gets keys from 101,
                // row 1 from 201, row 4 from 301 and row 6 from 401. The item count comes from the
                // `num` column of the block's first key, e.g. num 3 in row 1 gives keys 201, 202
                // and 203.
                J = id * 100 + 1;
                for (int k = int.Parse(FGetTableValue.Get_Union_Flag_string(J, "num")), a = 0; a < k; a++)
                {
                    Init_Choice_item(_grid, _scroll, J, i,k);
                    J += 1;
                }
                id += 1;
            }
            else
            {
                _choice_Customer = true;
                // One item per table colour plus a trailing custom item, e.g. 8 colours give items
                // 0 to 8 with item 8 as custom.
                for (int k = 0; k < color_v_count + 1; k++)
                {
                    Init_Color_item(_grid, _scroll, k, i, color_v_count + 1);
                }
            }
            // Each inner grid is repositioned after its children are added, then the outer grid
            // after all rows.
            _grid.repositionNow = true;

        }
        m_Panel_Grid.repositionNow = true;
    }
    // 初始化 选配
    private void Init_Choice_item(UIGrid _grid, UIScrollView _Scroll, int _key, int _num,int _TotalNum)
    {
        // The icon is set on the shared template before it is cloned, so each clone carries its
        // own option's sprite; row 4 gets a fixed 80x86 size, while other rows use the sprite's
        // native size.
        m_spr_choice.spriteName = FGetTableValue.Get_Union_Flag_string(_key, "res");
        if (_num == 4) // 改变图标大小
        {
            m_spr_choice.width = 80;
            m_spr_choice.height = 86;
        }
        else
        {
            m_spr_choice.MakePixelPerfect();
        }
        Transform m_item = m_choice_Item.InstantiateObj();
        UIToggle _tog = m_item.transform.GetComponent<UIToggle>();
        // Groups are offset by one so that row 0 still has a nonzero radio group; each row is
        // therefore mutually exclusive.
        _tog.group = _num + 1;
        // Rows with five or more items get drag forwarding so that dragging an item scrolls its
        // option panel.
        if (_TotalNum >= 5)
        {
            UIDragScrollView _dig = m_item.gameObject.AddComponent<UIDragScrollView>(); // 添加拖动滚动
            _dig.scrollView = _Scroll;
        }
        if (_key == m_info.flag_value_id[_num])
        {
            _tog.startsActive = true;
        }
        // 判断是否属于等级范围
        int t = int.Parse(FGetTableValue.Get_Union_Flag_string(_key, "union_level"));  //联盟等级
        // Options above the alliance's level are covered by a block button that reports the
        // required level instead of allowing selection.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueLevel < t)
        {
            UIButton m_block = getElement<UIButton>(m_item.transform, "Block");
            SetButtonClickEvent(m_block, Btn_Choice_Block,t);
            m_block.gameObject.SetActive(true);
        }
        // The name encodes `row_key`, e.g. "4_302", which the toggle handler parses back by
        // splitting at the last underscore.
        m_item.name = string.Format("{0}_{1}", _num, _key);
        SetToggleValueChangeEvent(_tog, TogChangeEvent_Choice, m_item);
        m_item.SetGridChild(_grid.transform);
    }
    // 初始化 颜色
    private void Init_Color_item(UIGrid _grid, UIScrollView _Scroll, int _key, int _num, int _TotalNum)
    {
        Transform m_item = m_color_Item.InstantiateObj();
        UISprite m_color_Mix = getElement<UISprite>(m_item.transform, "Show_Color");
        UIToggle _tog = m_item.transform.GetComponent<UIToggle>();
        _tog.group = _num + 1;
        m_item.name = string.Format("{0}_{1}", _num, _key);
        GameObject m_Block = m_item.transform.FindChild("Block").gameObject ;  // 配色2   改变色差Alpha
        if (_TotalNum >= 5)
        {
            UIDragScrollView _dig = m_item.gameObject.AddComponent<UIDragScrollView>(); // 添加拖动滚动
            _dig.scrollView = _Scroll;
        }
        // Preset items read table row `_key + 1`, because the table is 1-based while item indices
        // start at 0; channels are scaled from 0–255 to 0–1.
        if (_key < color_v_count)
        {
            m_color_Mix.color = new Color(float.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key + 1, "r")) / 255, float.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key + 1, "g")) / 255, float.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key + 1, "b")) / 255);
            // A flag colour id of 0 matches no preset and leaves the custom item selected; custom
            // selections store 0.
            if (_key + 1 == m_info.flag_value_id[_num])
            {
                _tog.startsActive = true;
                _choice_Customer = false;
            }
            SetToggleValueChangeEvent(_tog, TogChangeEvent_Color, m_item);
        }
        else
        {
            m_color_Mix.spriteName = "Colour_Choice";
            if (_choice_Customer)
            {
                _tog.startsActive = true;
            }
            // The custom item uses a button click instead of a toggle-change handler, so clicking
            // it again reopens the pop-up even while it is already selected.
            SetButtonClickEvent(m_item.gameObject.AddComponent<UIButton>(), Btn_ClickColor, m_item);
        }
        m_item.SetGridChild(_grid.transform);

        // Only row 3, the second background colour, registers its blocks for
        // `Set_BG_Color2_State`.
        if (_num == 3)
        {
            Alliance_FlagManagement_citem _list = new Alliance_FlagManagement_citem(m_Block);
            List_Color2.Add(_list);
        }

    }
    private void Set_BG_Color2_State(bool _active)
    {
        for (int i = 0; i < List_Color2.Count; i++)
        {
            // Blocks are shown when `_active` is false, covering the second-colour row in
            // single-colour mode.
            List_Color2[i].m_Block_Color.SetActive(!_active);
        }

    }
    // 更新旗帜颜色
    private void Update_Color()
    {
        // Commits the pop-up values to the colour array of the row that opened it; background
        // colours redraw preview part 4 and the logo colour part 2.
        switch (Color_Pop_State)
        {
            case 2:
                m_info.bg_color1 = m_Color_Value;
                m_Flag_Item.Update_flag_item(m_info, 4);
                break;
            case 3:
                m_info.bg_color2 = m_Color_Value;
                m_Flag_Item.Update_flag_item(m_info, 4);
                break;
            case 5:
                m_info.Logo_color = m_Color_Value;
                m_Flag_Item.Update_flag_item(m_info, 2);
                break;
            default:
                break;
        }
    }
    // 更新花费
    private void Update_Cost()
    {
        // Recomputes the total from scratch; colour changes add nothing, only the four choice
        // slots cost gold.
        m_Cost_Gold = 0;
        for (int i = 0; i < 4; i++)
        {
            m_Cost_Gold += m_changitem_cost[i];
        }
        if (m_Cost_Gold > DataMgr.Instance.UserData.Gold)
        {
            // NGUI colour markup shows the total in red when it exceeds the user's gold.
            m_lbl_Cost_Gold.text = string.Format("[{0}]{1:N0}[-]", "FF2200", m_Cost_Gold);
        }
        else
        {
            m_lbl_Cost_Gold.text = string.Format("[FBFFC9]{0:N0}[-]", m_Cost_Gold);
        }
    }


    //--------------------点击事件----------------------
    // 点击 改变选项
    private void TogChangeEvent_Choice(Transform go)
    {
        // Handles only switching on, and not during the build, so the deselect event from the
        // previous option in the group is ignored.
        if (go.GetComponent<UIToggle>().value && !isOpenPage)
        {
            int i = go.name.LastIndexOf("_");
            int _key_1 = int.Parse(go.name.Substring(0, i));
            int _key_2 = int.Parse(go.name.Substring(i + 1));
            // The new key is written before the switch, so the preview redraws and the
            // single-colour check below see the new value.
            m_info.flag_value_id[_key_1] = _key_2;
            switch (_key_1)
            {
                case 0:// 底纹
                    m_Flag_Item.Update_flag_item(m_info, 3);
                    if (_key_2 != m_Original_info.flag_value_id[0])
                    {
                        // Charges the option's gold column only if it differs from the opened
                        // flag; re-selecting the original resets the slot to 0.
                        m_changitem_cost[0] = int.Parse(FGetTableValue.Get_Union_Flag_string(_key_2, "gold"));
                    }
                    else
                    {
                        m_changitem_cost[0] = 0;
                    }
                    break;
                case 1:// 底类型
                    // Switching to type 201 blocks the second-colour row; any other type unblocks
                    // it.
                    if (m_info.flag_value_id[1] == 201)  // 单色模式
                    {
                        Set_BG_Color2_State(false);
                    }
                    else
                    {
                        Set_BG_Color2_State(true);
                    }
                    m_Flag_Item.Update_flag_item(m_info, 4);
                    if (_key_2 != m_Original_info.flag_value_id[1])
                    {
                        m_changitem_cost[1] = int.Parse(FGetTableValue.Get_Union_Flag_string(_key_2, "gold"));
                    }
                    else
                    {
                        m_changitem_cost[1] = 0;
                    }
                    break;
                case 4:// 基底
                    m_Flag_Item.Update_flag_item(m_info, 1);
                    if (_key_2 != m_Original_info.flag_value_id[4])
                    {
                        m_changitem_cost[2] = int.Parse(FGetTableValue.Get_Union_Flag_string(_key_2, "gold"));
                    }
                    else
                    {
                        m_changitem_cost[2] = 0;
                    }
                    break;
                case 6:// logo
                    m_Flag_Item.Update_flag_item(m_info, 5);
                    if (_key_2 != m_Original_info.flag_value_id[6])
                    {
                        m_changitem_cost[3] = int.Parse(FGetTableValue.Get_Union_Flag_string(_key_2, "gold"));
                    }
                    else
                    {
                        m_changitem_cost[3] = 0;
                    }
                    break;
                default:
                    break;
            }
            Update_Cost();
            // The button stays enabled even if every choice is later reverted; cost then drops to
            // 0.
            if (!have_item_choice)
            {
                have_item_choice = true;
                m_Btn_Change.isEnabled = true;
            }
        }

    }
    private void Btn_Choice_Block(int _level)
    {
        UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("union_flag_5"), _level), false);
    }
    // 点击 改变颜色
    private void TogChangeEvent_Color(Transform go)
    {
        if (go.GetComponent<UIToggle>().value && !isOpenPage)
        {
            int d = go.name.LastIndexOf("_");
            int _key_1 = int.Parse(go.name.Substring(0, d));
            int _key_2 = int.Parse(go.name.Substring(d + 1));
            // Remembered so that later pop-up edits go to this row's colour array.
            Color_Pop_State = _key_1;
            switch (_key_1)
            {
                case 2:
                    // The custom item's index equals `color_v_count`; it stores id 0 and opens the
                    // pop-up on the row's current colour.
                    if (_key_2 >= color_v_count)
                    {
                        m_info.flag_value_id[_key_1] = 0;
                        Open_PopUp(m_info.bg_color1);
                    }
                    else
                    {
                        // With 8 colours, "2_3" stores id 4 and loads r, g, b from table row 4
                        // into `bg_color1`.
                        m_info.flag_value_id[_key_1] = _key_2 + 1;
                        m_info.bg_color1[0] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key_2 + 1, "r"));
                        m_info.bg_color1[1] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key_2 + 1, "g"));
                        m_info.bg_color1[2] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key_2 + 1, "b"));
                        m_Flag_Item.Update_flag_item(m_info, 4);
                    }
                    break;
                case 3:
                    if (_key_2 >= color_v_count)
                    {
                        m_info.flag_value_id[_key_1] = 0;
                        Open_PopUp(m_info.bg_color2);
                    }
                    else
                    {
                        m_info.flag_value_id[_key_1] = _key_2 + 1;
                        m_info.bg_color2[0] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key_2 + 1, "r"));
                        m_info.bg_color2[1] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key_2 + 1, "g"));
                        m_info.bg_color2[2] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key_2 + 1, "b"));
                        m_Flag_Item.Update_flag_item(m_info, 4);
                    }
                    break;
                case 5:
                    if (_key_2 >= color_v_count)
                    {
                        m_info.flag_value_id[_key_1] = 0;
                        Open_PopUp(m_info.Logo_color);
                    }
                    else
                    {
                        m_info.flag_value_id[_key_1] = _key_2 + 1;
                        m_info.Logo_color[0] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key_2 + 1, "r"));
                        m_info.Logo_color[1] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key_2 + 1, "g"));
                        m_info.Logo_color[2] = int.Parse(FGetTableValue.Get_Union_Flag_Color_string(_key_2 + 1, "b"));
                        m_Flag_Item.Update_flag_item(m_info, 2);
                    }
                    break;
                default:
                    break;
            }
            if (!have_item_choice)
            {
                have_item_choice = true;
                m_Btn_Change.isEnabled = true;
            }
        }
    }
    private void Btn_ClickColor(Transform go)
    {
        TogChangeEvent_Color(go);
    }

    private void Btn_Color_Block()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("union_flag_4"), false);
    }

    // 点击 -----------更换旗帜
    private void Btn_ChangeFlag()
    {
        // Compares against the last total from `Update_Cost`; when gold is short, a charge pack
        // pop-up opens instead of sending the request.
        if (m_Cost_Gold > DataMgr.Instance.UserData.Gold)   //  gold 不足
        {
            UIMgr.Instance.Open_UI_first_chargepacks_pop();
        }
        else
        {
            NetMgr.Instance.UINetAlliaceMsg.Set_League_Flag_Request(m_info);
        }
    }

    private void Btn_ClosePanel()
    {
        Close();
    }
    private void Show_Hide_Page(bool _isShow)
    {
        if (_isShow)
        {
            UIMgr.Instance.Show(EUIPage.UI_AllianceManger);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceManger);
        }
    }
    //---------------------colorPop----------------------------
    private void Init_Pop()  // 颜色选择界面
    {
        m_ColorPanel = getChild("Pop_colour").gameObject;
        getElement<UILabel>(m_ColorPanel.transform, "pop/Lbl_Title").text = I18N.T("union_flag_2");
        // Builds one slider/input pair per channel; index i is the position in `m_Color_Value`
        // that the pair edits.
        for (int i = 0; i < 3; i++)
        {
            Transform _choose_trans = m_ColorPanel.transform.FindChild(string.Format("pop/Choose_{0}", i));
            m_Color_Slider[i] = getElement<UISlider>(_choose_trans, "Slider");
            m_Color_Input[i] = getElement<UIInput>(_choose_trans, "Input_Num");
            // NGUI `EventDelegate` finds handlers by method name, so the handlers must stay public
            // and keep their names and parameter order.
            var _value_changed = new EventDelegate(this, "OnSliderChange");
            _value_changed.parameters[0] = new EventDelegate.Parameter(m_Color_Slider[i]);
            _value_changed.parameters[1] = new EventDelegate.Parameter(m_Color_Input[i]);
            m_Color_Slider[i].onChange.Add(_value_changed);

            _value_changed = new EventDelegate(this, "OnInputChange");
            _value_changed.parameters[0] = new EventDelegate.Parameter(m_Color_Slider[i]);
            _value_changed.parameters[1] = new EventDelegate.Parameter(m_Color_Input[i]);
            _value_changed.parameters[2] = new EventDelegate.Parameter(i);
            m_Color_Input[i].onChange.Add(_value_changed);
        }
        SetButtonClickEvent(getElement<UIButton>(m_ColorPanel.transform, "BG_Close"), Close_PopUp);

    }
    public void OnSliderChange(UISlider slider, UIInput input)   //进度条 改变
    {
        if (isOpenPop)
        {
            return;
        }
        if (input.isSelected)    // 如果input被操作 则判定单位为input端
        {
            isInputChanged = true;
        }
        else
        {
            isInputChanged = false;
        }

        // A dragged slider writes its 0–255 value into the input, e.g. 0.5 gives "127". That input
        // change then runs `OnInputChange`, which updates the colour.
        if (!isInputChanged)
        {
            input.value = ((int)(slider.value * 255)).ToString();
        }
    }
    public void OnInputChange(UISlider slider, UIInput input, int _num)  // 输入值
    {
        if (isOpenPop)
        {
            return;
        }
        // An emptied field only zeroes the slider; the stored channel value stays as it was.
        if (input.value == string.Empty)
        {
            slider.value = 0;
            return;
        }
        m_Ipt_Count = int.Parse(input.value);
        // Values above 255 are clamped and written back to the field, e.g. "300" becomes 255, and
        // the slider moves to 1.
        if (m_Ipt_Count > 255)
        {
            m_Ipt_Count = 255;
        }
        input.value = m_Ipt_Count.ToString();
        m_Color_Value[_num] = m_Ipt_Count;
        Update_Color();
        // The slider is moved only when the change came from typing; slider-driven changes already
        // hold the right position.
        if (input.isSelected)
        {
            slider.value = m_Ipt_Count / 255f;
        }
    }


    private void Open_PopUp(int[] colors)
    {
        // The flag is raised before the fields are filled and cleared again by `Init_PopColor`,
        // before the panel is shown.
        isOpenPop = true;
        Init_PopColor(colors);
        m_ColorPanel.SetActive(true);
    }
    private void Init_PopColor(int[] colors)
    {
        // Aliases the caller's array rather than copying it, so pop-up edits land in `m_info`
        // immediately.
        m_Color_Value = colors;
        for (int i = 0; i < 3; i++)
        {
            m_Color_Slider[i].value = m_Color_Value[i] / 255f;
            m_Color_Input[i].value = m_Color_Value[i].ToString();
        }
        isOpenPop = false;
    }

    private void Close_PopUp()
    {
        // Only hides the panel; values already typed stay in the working copy.
        m_ColorPanel.SetActive(false);
    }

    private void BtnGold_View()
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }
}
/// <summary>
/// Holds one second-colour item's block overlay so it can be shown or hidden by
/// `Set_BG_Color2_State`.
/// </summary>
public class Alliance_FlagManagement_citem
{
    public GameObject m_Block_Color;
    public Alliance_FlagManagement_citem(GameObject _B)
    {
        m_Block_Color = _B;
    }
}
