/*
 * Runs the march-preparation panel. It loads its prefab, binds its widgets and asks the server for
 * the castle's troops. When the troop reply arrives it builds one MarchPrepareItem row per
 * eligible troop type in a grid. Each row holds its own chosen count, and the totals flow through
 * SelArmyNum and _lastTotal into the labels and the MarchFilter; the filter can push a new total
 * back, and the difference is then added to or removed from rows starting at the end of the list.
 * Auto-selection fills rows in sorted order up to the march cap, or for resource marches up to the
 * point's load using per-troop weights. The chosen hero and the set of troop ids drive the energy
 * or weight label and the march-time estimate, and the send button checks the selection before
 * routing a request by march type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using proto;
using proto.new_message;
using UnityEngine;

/// <summary>
/// 行军准备出发
/// </summary>
public class UImarchPrepare :UIBase
{
    /// <summary>
    /// Arguments read in fillContent. Its m_type picks almost every branch here (prop or hero mode,
    /// title, icon, energy or weight, send path), and its Pos is the march target.
    /// </summary>
    private march_pre_info mData_info;
    /// <summary>
    /// Last march duration shown on the button, set by Count_March_Speed or UserMassItem and sent
    /// with the march request.
    /// </summary>
    private int March_Time;
    /// <summary>
    /// Every troop row transform created by FillArmy; an empty list after filling means no row
    /// could be built.
    /// </summary>
    readonly List<Transform> _itemGroup = new List<Transform>();
    /// <summary>
    /// The troop rows in display order. SortArmy reorders this list, auto-fill walks it front to
    /// back, and AddArmy and DelArmy walk it back to front, so the order decides which rows gain or
    /// lose troops first.
    /// </summary>
    readonly List<MarchPrepareItem> _items = new List<MarchPrepareItem>();
    /// <summary>
    /// Grid parent of the troop rows; OnMarchFilterShow moves it and Repos lays it out through
    /// _grid.
    /// </summary>
    private Transform _gridTrans;
    /// <summary>
    /// Null when the grid path has no UIGrid, in which case Repos does nothing.
    /// </summary>
    private UIGrid _grid;

    #region UI组建
    /// <summary>
    /// 可用兵力
    /// </summary>
    private UILabel _lblAllArmy;

    /// <summary>
    /// 选中兵力
    /// </summary>
    private UILabel _lblSelArmy;

    /// <summary>
    /// 野外容量值
    /// </summary>
    private UILabel _lblAWeight;

    private GameObject spr_Weight_Icon; //载重图标
    private GameObject spr_Energy_Icon; //体力图标

    /// <summary>
    /// 英雄item
    /// </summary>
    private Transform HeroItem;

    /// <summary>
    /// 英雄item图标
    /// </summary>
    private UISprite HItem_Pic;

    /// <summary>
    /// 英雄头像为空时背
    /// </summary>
    private GameObject HItem_Pic_Bg;

    /// <summary>
    /// 英雄item名称
    /// </summary>
    private UILabel HItem_Name;

    /// <summary>
    /// 英雄lv
    /// </summary>
    private UILabel HItem_Lv;

    /// <summary>
    /// 选择激活or没选中
    /// </summary>
    private Transform heroInfoParant;

    /// <summary>
    /// 选中时按钮
    /// </summary>
    private UIButton selectHero;

    /// <summary>
    /// 没选中时文本
    /// </summary>
    private UILabel noSelectHero;

    /// <summary>
    /// 携带英雄文本
    /// </summary>
    private UILabel noCanSelectHero;

    /// <summary>
    /// 选中时出现的panel
    /// </summary>
    private Transform heroInfo;

    /// <summary>
    /// Auto-select button, which opens the filter popup; InitPanel and FillArmy disable it when the
    /// castle has no troops to send.
    /// </summary>
    private UIButton _btnFilter;

    #endregion

    #region Bool
    /// <summary>
    /// 英雄参与行军(默认)
    /// </summary>
    private bool isHero_Choiced = false;

    /// <summary>
    /// 英雄ID
    /// </summary>
    private int m_Hero_id = 0;

    /// <summary>
    /// 取消后的英雄ID
    /// </summary>
    private int m_Default_Hero_id = 0;
    #endregion

    #region HeroModel
    /// <summary>
    /// Background block of the hero item, shown when the hero is only displayed and cannot join
    /// (transport, aid and zone marches).
    /// </summary>
    private GameObject m_Hero_block;
    #endregion

    #region MassModel

    /// <summary>
    /// Shared anchor: either the hero item or the prop item is reparented here, depending on the
    /// mode picked in InitFields.
    /// </summary>
    protected Transform heroItem_Pos;
    /// <summary>
    /// Warning label in the troop panel; while it is active in the hierarchy, OnFillPage skips the
    /// automatic selection.
    /// </summary>
    private UILabel lbl_TroWaring;

    /// <summary>
    /// 兵种出行Item
    /// </summary>
    private Transform TroopItem;

    /// <summary>
    /// 道具Item
    /// </summary>
    protected Transform m_PropItem;

    /// <summary>
    /// 道具名
    /// </summary>
    protected UILabel m_Prop_name;

    /// <summary>
    /// 道具数量
    /// </summary>
    protected UILabel m_Prop_count;

    /// <summary>
    /// 跳转使用道具界面按钮
    /// </summary>
    protected UIButton m_Prop_btn;
    #endregion

    /// <summary>
    /// 行軍時間
    /// </summary>
    private UILabel m_lbl_Time;

    /// <summary>
    /// 增益
    /// </summary>
    private UILabel m_lbl_Gain;


    
    /// <summary>
    /// 可用总兵力
    /// </summary>
    private int _allArmyCount; 

    /// <summary>
    /// 当前选中兵力
    /// </summary>
    private int _selArmyNum;

    /// <summary>
    /// Cap on the total troops for this march, set in InitPanel; the setter refreshes the label
    /// only when the value really changes.
    /// </summary>
    private int AllArmyCount
    {
        get { return _allArmyCount; }
        set
        {
            if (_allArmyCount != value)
            {
                _allArmyCount = value;
                UpdateAllArmy(_allArmyCount);
            }
        }
    }

    /// <summary>
    /// Running total of selected troops. UpdateTotalArmy and the filter callback overwrite it,
    /// while SelArmyNumChange and NullValueValidate adjust it by differences, so it must stay in
    /// step with the rows.
    /// </summary>
    private int SelArmyNum
    {
        get { return _selArmyNum; }
        set
        {
            if (_selArmyNum != value)
            {
                _selArmyNum = value;
                UpdateSelArmy(value);
            }
        }
    }

    /// <summary>
    /// The top-right label is shared: energy modes write "cost/current energy" into it, and other
    /// modes write the carry weight.
    /// </summary>
    private void UpdateWeight(string txt)
    {
        if (_lblAWeight)
        {
            _lblAWeight.text = txt;
        }
        else
        {
            Log.ETag("march", "UpdateWeight _lblAWeight is null txt {0}", txt);
        }
    }

    private void UpdateSelArmy(int num)
    {
        if (_lblSelArmy)
        {
            LogUtil.Debug("UpdateSelArmy {0}", num);
            // N0 adds group separators and no decimals, for example 12345 becomes "12,345/" in an
            // English culture; the slash joins it visually to the cap label.
            _lblSelArmy.text = string.Format("{0:N0}/", num);
        }
        else
        {
            Log.ETag("march", "UpdateSelArmy _lblSelArmy is null num {0}", num);
        }
    }

    private void UpdateAllArmy(int num)
    {
        if (_lblAllArmy)
        {
            _lblAllArmy.text = num.ToString("N0");
            // Free resizing lets the cap label grow with longer numbers instead of clipping them.
            _lblAllArmy.overflowMethod = UILabel.Overflow.ResizeFreely;
            _lblAllArmy.alignment = NGUIText.Alignment.Automatic;
        }
        else
        {
            Log.ETag("march", "UpdateAllArmy _lblAllArmy is null num {0}", num);
        }
    }

    /// <summary>
    /// Total carry weight of the current selection: each row's CurCount times the "weight" column
    /// of fight_arms, skipping rows with no weight entry. For example, 100 troops of weight 5 plus
    /// 20 of weight 10 give 700.
    /// </summary>
    private int SelAllWeight
    {
        get
        {
            var result = 0;
            for (int i = 0, imax = _items.Count; i < imax; i++)
            {
                int aid = _items[i].Id;
                string arms_weight = ConfigMgr.Instance.getValue(aid, "weight", "fight_arms");
                if (string.IsNullOrEmpty(arms_weight))
                {
                    continue;
                }
                int arms_weight_Int = int.Parse(arms_weight);
                result += _items[i].CurCount * arms_weight_Int;
            }
            return result;
        }

    }

    #region 页面函数

    /// <summary>
    /// 关闭UI
    /// </summary>
    public override void ClickReturnBack()
    {
        // Back only closes the panel when IsMax() is true.
        if (!IsMax()) return;
        Btn_ClosePanel();
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="uidata"></param>
    /// <param name="data"></param>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The prefab loads asynchronously; setup goes on in onLoadRes once the asset arrives.
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { "marchPrepareUI" });
    }

    /// <summary>
    /// 为内容填充数据
    /// </summary>
    protected override void fillContent()
    {
        // Must run before InitFields, which branches on mData_info.m_type.
        mData_info = this.GetArgData<march_pre_info>();
        InitFields();
        // A fresh map for each fill, so the duplicate check in FillArmy starts empty.
        armsItem = new Dictionary<string, Transform>();
        // 获取用户兵种信息
        NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, TimeQueueType.Troop);
        // Hero data counts as ready at once, so OnFillPage waits only for the troop reply, which
        // arrives as EID_GetmarchPrepareInfo after the request above.
        GetHeroDone = true;
    }

    /// <summary>
    /// 添加消彗监听
    /// </summary>
    protected override void addEventListener()
    {
        // Each subscription here has a matching removal in removeEventListener; adding one without
        // the other leaves a handler on a closed panel.
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_GetmarchPrepareInfo, GetTroopInfoDone);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Battle_Mass_User_Item, UserMassItem);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_MarchFilterItemClicked, OnMarchFilterItemClicked);
        EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_MarchPrepareArmyChanged, OnMarchPrepareArmyChanged);
        EventSysteam.HeroChangeCommon_HeroSelect += HeroChangeCommon_HeroSelectFunc;
        EventSysteam.CancelSelectHeroMsg += CancelSelect;
        EventSysteam.OnHeroListChanged += OnHeroListChanged;
    }

    /// <summary>
    /// 移除消彗监听
    /// </summary>
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_GetmarchPrepareInfo, GetTroopInfoDone);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Battle_Mass_User_Item, UserMassItem);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_MarchFilterItemClicked, OnMarchFilterItemClicked);
        EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_MarchPrepareArmyChanged, OnMarchPrepareArmyChanged);
        EventSysteam.HeroChangeCommon_HeroSelect -= HeroChangeCommon_HeroSelectFunc;
        EventSysteam.CancelSelectHeroMsg -= CancelSelect;
        EventSysteam.OnHeroListChanged -= OnHeroListChanged;
    }

    /// <summary>
    /// 填放内容结束
    /// </summary>
    protected override void afterFillContent()
    {
        // 行军引导
        Guid_March_Btn();
        // 适配加载英雄默认头像
        if (Constants.Screen_Scale > 1)
        {
            // Invoke finds the method by its name string, so renaming Btn_AutoSelect silently
            // stops these two delayed re-runs, which happen only when Constants.Screen_Scale is
            // above 1.
            Invoke("Btn_AutoSelect", 0.1f);
            Invoke("Btn_AutoSelect", 0.12f);
        }
    }

    #endregion

    /// <summary>
    /// 初始化变量
    /// </summary>
    private void InitFields()
    {
        // 填充后的兵种格子
        _gridTrans = getChild("Mid/SoldierPanel/InfoPanel/Bg/ScrollView/Grid");
        // Widget lookup and button wiring; the order matters, because _filter must exist before
        // Init_Picture runs at the end.
        if (_gridTrans)
        {
            _grid = _gridTrans.GetComponent<UIGrid>();
        }
        // 顶部信息
        _lblAllArmy = this.getElement<UILabel>("Top/Number/allNum");
        _lblSelArmy = this.getElement<UILabel>("Top/Number/curNum");
        _lblAWeight = this.getElement<UILabel>("Top/Weight/num"); //野外容量值
        spr_Weight_Icon = getChild("Top/Weight/Widget/Weight_icon").gameObject; //载重图标
        spr_Energy_Icon = getChild("Top/Weight/Widget/energy").gameObject; //体力图标
        // The weight plus opens the speed-up page and the troop-count plus opens the buff list;
        // Init_Hero_Model registers the same handlers again.
        SetButtonClickEvent(getChild("Top/Weight/Btn_Plus").GetComponent<UIButton>(), On_Add_Energy);
        SetButtonClickEvent(getChild("Top/Number/Btn_Plus").GetComponent<UIButton>(), On_Add_Buff);
        // 英雄信息
        HeroItem = getChild("Mid/HeroItem");
        heroItem_Pos = getChild("Mid/hereItemPos");
        HItem_Pic = this.getElement<UISprite>(HeroItem, "info/HeadPic"); //英雄item图标
        HItem_Pic_Bg = HeroItem.FindChild("info/Head_Bg").gameObject; //英雄头像为空时背景板
        HItem_Name = this.getElement<UILabel>(HeroItem, "info/name/lbl_Name"); //英雄name
        HItem_Lv = this.getElement<UILabel>(HeroItem, "info/name/lbl_HeroLv"); //英雄lv
        // Puts a localized caption followed by a full-width colon in front of the hero level
        // value.
        this.getElement<UILabel>(HeroItem, "info/name/HeroLv").text = string.Format("{0}：", I18N.T("btn_city_management_res_20")); // 武将Lv

        // 英雄模式下专属
        m_Hero_block = getChild(HeroItem, "info/Bg").gameObject;// 英雄块
        heroInfo = this.getElement<Transform>(HeroItem, "info");//选择激活
        selectHero = this.getElement<UIButton>(HeroItem, "info/Btn_Return");//选中时按钮
        noCanSelectHero = this.getElement<UILabel>(HeroItem, "Lbl_NoCanSelect");//没选中时携带英雄文本
        noSelectHero = this.getElement<UILabel>(HeroItem, "info/Lbl_NoSelect");//没选英雄文本
        heroInfoParant = this.getElement<Transform>(HeroItem, "info/name");//选中时出现的panel
        noCanSelectHero.text = I18N.T("march_info_13");
        noSelectHero.text = I18N.T("march_info_14");

        UILabel tipsLbl = this.getElement<UILabel>("POP/root/Lbl");
        tipsLbl.text = I18N.T("march_continue_6");

        // The filter popup is built on the POP/root node; its two events feed back into this
        // panel's troop totals.
        _filter = new MarchFilter(getChild("POP/root"));
        _filter.OnShowed += OnMarchFilterShow;
        _filter.OnTotalArmyChanged += OnMarchFilterTotalArmyChanged;

        lbl_TroWaring = this.getElement<UILabel>("Mid/SoldierPanel/InfoPanel/Bg/lbl_waring");

        // 兵种itme
        TroopItem = getChild("Mid/TroopItem");


        // 行军时间
        m_lbl_Time = this.getElement<UILabel>("Mid/Btn_March/Time/lbl_Time");
        // 行军增益
        m_lbl_Gain = this.getElement<UILabel>("Mid/Btn_March/Gain/lbl_Gain");

        SetButtonClickEvent(selectHero, SelectHero);
        _btnFilter = this.getElement<UIButton>("Mid/Btn_Auto");


        SetButtonClickEvent(this.getElement<UIButton>("Top/Btn_Return"), Btn_ClosePanel);
        SetButtonClickEvent(_btnFilter, BtnOpenFilter);
        // 开始行军按钮
        SetButtonClickEvent(this.getElement<UIButton>("Mid/Btn_March"), SendmarchRequest);
        // Sets the title and button texts before the mode-specific setup below.
        ShowKey();
        // Joining a mass shows the speed-up prop item in the hero slot; every other type shows the
        // hero item.
        if (mData_info.m_type == march_Type.march_massing_go)
        {
            Init_JoinMass_Model();
        }
        else
        {
            Init_Hero_Model();
        }

        // Runs last because the resource and barbarian branches set the filter's target army type.
        Init_Picture(mData_info);

        // Writes the label directly without touching _selArmyNum, so "0/" shows until the troop
        // data arrives.
        UpdateSelArmy(0);
    }


    #region Model

    /// <summary>
    /// 初始化加入集结产物模式(道具模式)
    /// </summary>
    private void Init_JoinMass_Model()
    {
        // 道具itme
        m_PropItem = getChild("Mid/battleMass");
        // Takes over the hero slot's position, then becomes its child so it sits where the hero
        // item would be.
        m_PropItem.localPosition = heroItem_Pos.localPosition;
        m_PropItem.parent = heroItem_Pos;

        // 获取所有控件
        m_Prop_name = this.getElement<UILabel>(m_PropItem, "Lbl_name");
        m_Prop_count = this.getElement<UILabel>(m_PropItem, "Lbl_num");
        m_Prop_btn = this.getElement<UIButton>(m_PropItem, "Btn_prop");

        // 把文字放上
        UILabel labelTemp = this.getElement<UILabel>(m_PropItem, "Lbl_numName");
        labelTemp.text = I18N.T("mass_35");// 拥有
        labelTemp = this.getElement<UILabel>(m_PropItem, "Btn_prop/Lbl_prop");
        labelTemp.text = I18N.T("mass_34");// 查看
        SetButtonClickEvent(m_Prop_btn, Btn_OpenPropUI);

        // Placeholder text until UserMassItem reports that an item was used.
        m_Prop_name.text = I18N.T("union_battle_30"); //加速卡（15分钟）
        m_Prop_count.text = "0";
    }

    /// <summary>
    /// The filter's total wins: its difference from _lastTotal is applied to the rows. For example,
    /// with _lastTotal 500 and a filter total of 800, sub is -300 and AddArmy(300) runs; with a
    /// filter total of 200, DelArmy(300) runs.
    /// </summary>
    void OnMarchFilterTotalArmyChanged(object sender, MarchFilterEventArgs args)
    {
        int val = _filter.TotalCount;
        if (_lastTotal != val)
        {
            int sub = _lastTotal - val;
            if (sub < 0)
            {
                AddArmy(-sub);
            }
            else
            {
                DelArmy(sub);
            }
            // Re-indexes the rows, pushes the real row total back to the filter and lays out the
            // grid, because AddArmy may not place the whole difference.
            Init();
            UpdateFilterBtnStatus();
        }
        // Stored even when unchanged, so the next callback compares against the latest filter
        // value.
        _lastTotal = val;
        Change_Weight_HeroEnergy();

        // The label takes the filter's value rather than the recounted row total.
        SelArmyNum = val;
        UpdateResGather(DataMgr.CurCastleInfo);
    }

    /// <summary>
    /// For levels 1 to 3 and type digits 1 to 4, checks whether any row still has room, so the
    /// filter can enable only the useful buttons; the last argument is always true.
    /// </summary>
    private void UpdateFilterBtnStatus()
    {
        if (_filter != null)
        {
            bool t1Exist = FindTx(1);
            bool t2Exist = FindTx(2);
            bool t3Exist = FindTx(3);
            bool a1Exist = FindAx(1);
            bool a2Exist = FindAx(2);
            bool a3Exist = FindAx(3);
            bool a4Exist = FindAx(4);
            _filter.UpdateBtnStatus(t1Exist, t2Exist, t3Exist, a1Exist, a2Exist, a3Exist, a4Exist, true);
        }
    }

    /// <summary>
    /// True when some row below its Total has a fight_arms "type" whose first digit equals i; full
    /// rows are ignored.
    /// </summary>
    private bool FindAx(int i)
    {
        var result = false;
        if (_items != null)
        {
            var tmpI = i;
            var index = _items.FindIndex(item =>
            {
                bool _tmp = false;
                if (item.CurCount < item.Total)
                {
                    int aid = item.Id;
                    string type_str = ConfigMgr.Instance.getValue(aid, "type", "fight_arms");
                    if (!string.IsNullOrEmpty(type_str))
                    {
                        // Only the first character counts, so a type of "203" matches i = 2.
                        var armyType = int.Parse("" + type_str[0]);
                        _tmp = armyType == tmpI;
                    }
                }

                return _tmp;
            });
            result = index > -1;
        }
        return result;
    }

    /// <summary>
    /// Same as FindAx but compares the whole "lv" value of rows that still have room.
    /// </summary>
    private bool FindTx(int i)
    {
        var result = false;
        if (_items != null)
        {
            var tmpI = i;
            var index = _items.FindIndex(item =>
            {
                bool _tmp = false;
                if (item.CurCount < item.Total)
                {
                    int aid = item.Id;
                    string lv_str = ConfigMgr.Instance.getValue(aid, "lv", "fight_arms");
                    if (!string.IsNullOrEmpty(lv_str))
                    {
                        var armyType = int.Parse(lv_str);
                        _tmp = armyType == tmpI;
                    }
                }
                return _tmp;
            });
            result = index > -1;
        }
        return result;
    }

    /// <summary>
    /// Walks from the last row to the first, topping each up to its Total until count runs out. For
    /// example, count 300 with the last row's room at 100 adds 100 and leaves 200; a previous row
    /// with room 500 then takes 200 and the loop stops. Any amount left when all rows are full is
    /// dropped.
    /// </summary>
    void AddArmy(int count)
    {
        for (int i = _items.Count - 1; i >= 0; i--)
        {
            int t = _items[i].Total - _items[i].CurCount;
            if (t > 0)
            {
                if (count < t)
                {
                    _items[i].AddCount(count);
                    count = 0;
                }
                else
                {
                    _items[i].AddCount(t);
                    count -= t;
                }
            }
            if (count <= 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Mirror of AddArmy: removes troops from the last row backwards, emptying each row before
    /// moving on, until count reaches zero.
    /// </summary>
    void DelArmy(int count)
    {
        for (int i = _items.Count - 1; i >= 0; i--)
        {
            int t = _items[i].CurCount;
            if (t > 0)
            {
                if (count < t)
                {
                    _items[i].RemoveCount(count);
                    count = 0;
                }
                else
                {
                    _items[i].RemoveCount(t);
                    count -= t;
                }
            }
            if (count <= 0)
            {
                break;
            }
        }
    }

    /// <summary>
    /// The grid moves to one of two fixed heights depending on e.Value, then auto-selection is
    /// re-run after 0.1 seconds through TimerMgr.
    /// </summary>
    private void OnMarchFilterShow(object sender, MarchFilterEventArgs e)
    {
        if (e.Value == 1)
        {
            _gridTrans.localPosition = new Vector3(0f, 141f, 0f);
        }
        else
        {
            _gridTrans.localPosition = new Vector3(0f, 246f, 0f);
        }
        TimerMgr.Instance.AddTimer(()=>{
            Btn_AutoSelect();
            return false;
        }, 0.1f);
    }

    /// <summary>
    /// Re-reads the default hero for this march's hero state; when none is found the slot falls
    /// back to the unselected look.
    /// </summary>
    private void OnHeroListChanged()
    {
        var cur = HeroMgr.Instance.GetDefaultHeroForFunc(GetHeroState());
        if (cur != null)
        {
            Init_Hero(cur);
        }
        else
        {
            noCanSelectHero.gameObject.SetActive(false);
            CancelSelect();
        }
    }

    #endregion

    #region 设置行军图片类型、字
    /// <summary>
    /// 设置行军图片类型、字
    /// </summary>
    /// <param name="info"></param>
    private void Init_Picture(march_pre_info info)
    {
        // The header icon groups march types: mass, join, aid and zone share one sprite, resource
        // and relic share another, and every other type gets the battle sprite.
        switch (info.m_type)
        {
            case march_Type.mass_prepare:
            case march_Type.march_massing_go:
            case march_Type.aid_army_go:
            case march_Type.zone_army_go:
                this.getElement<UISprite>("Top/sprite").spriteName = "Army_Aggregation";
                break;
            case march_Type.resource_go:
            case march_Type.excavate_relic_go:
                this.getElement<UISprite>("Top/sprite").spriteName = "Mail_Collection";
                break;
            default:
                this.getElement<UISprite>("Top/sprite").spriteName = "Army_Battle";
                break;
        }
        // 标题下的描述
        UILabel desLabel = this.getElement<UILabel>("Top/Lbl_info");
        
        // The default label sits between other cases, which changes nothing in C#; each case still
        // needs its own break.
        switch (info.m_type)
        {
            // 资源行军
            case march_Type.resource_go:
                if (desLabel)
                {
                    if (_filter != null)
                    {
                        _filter.SetTargetArmyType(0);
                    }
                    int mapLv = DataMgr.Instance.CSPointInfo.Level;
                    // The i18n key is 600 plus the tile's Rtype, for example Rtype 2 gives key
                    // "602", formatted with the tile level and then put into "march_pre_2" with
                    // the tile's troop count.
                    int groupId = 600 + (int)DataMgr.Instance.CSPointInfo.Rtype;
                    string resGroud = string.Format(I18N.T(groupId + ""), mapLv);
                    int resGainNum = DataMgr.Instance.CSPointInfo.res_army_count;
                    string str_Filed = string.Format(I18N.T("march_pre_2"), resGroud, resGainNum);
                    desLabel.text = str_Filed;
                }
                break;
            default:
                // Non-resource and non-barbarian marches hide the description line.
                if (desLabel && desLabel.gameObject.activeSelf)
                {
                    desLabel.gameObject.SetActive(false);
                }
                // Relies on _filter, which InitFields creates before calling this method.
                _filter.SetTargetArmyType(0);
                break;
            // 野蛮人
            case march_Type.tribeCastle_go:
                if (desLabel)
                {
                    int mapLv = DataMgr.Instance.CSPointInfo.Level;
                    string key_name = I18N.T(ConfigMgr.Instance.getValue(DataMgr.Instance.SelectDetialInfo.id, "key_name", "map_barbarian_camp"));
                    key_name = string.Format(key_name, mapLv);
                    string armyName_St = ConfigMgr.Instance.getValue(DataMgr.Instance.SelectDetialInfo.id, "bingzhong", "map_barbarian_camp");
                    // The first character of the camp troop's fight_arms type, for example "3"
                    // from "302", is both the filter target and the key for the localized army
                    // name; digits other than 1 to 5 fall back to army_type_06.
                    string armyType_St = ConfigMgr.Instance.getValue(armyName_St, "type", "fight_arms", true).Substring(0, 1);
                    if (_filter != null)
                    {
                        _filter.SetTargetArmyType(int.Parse(armyType_St));
                    }
                    // Switches on the digit string before it is replaced by the localized name.
                    switch (armyType_St)
                    {
                        case "1":
                            armyType_St = I18N.T("army_type_01");
                            break;
                        case "2":
                            armyType_St = I18N.T("army_type_02");
                            break;
                        case "3":
                            armyType_St = I18N.T("army_type_03");
                            break;
                        case "4":
                            armyType_St = I18N.T("army_type_04");
                            break;
                        case "5":
                            armyType_St = I18N.T("army_type_05");
                            break;
                        default:
                            armyType_St = I18N.T("army_type_06");
                            break;
                    }
                    string str_Filed = string.Format(I18N.T("march_pre_1"), key_name, armyType_St);
                    desLabel.text = str_Filed;
                }
                break;
        }
    }
    #endregion

    #region  ShowKey文字显示(继续行军、开始行军、按钮)
    /// <summary>
    /// 继续行军、开始行军、按钮
    /// </summary>
    private void ShowKey()
    {
        UILabel label = this.getElement<UILabel>("Top/Titile/lbl_Titile");
        // Title key by march type; zone and aid share one key, and unlisted types use
        // march_info_1_a.
        switch (mData_info.m_type)
        {
            case march_Type.mass_prepare:
                label.text = I18N.T("march_type_28");
                break;
            case march_Type.march_massing_go:
                label.text = I18N.T("march_type_29");
                break;
            case march_Type.tribeCastle_go:
                label.text = I18N.T("march_type_18");
                break;
            case march_Type.zone_army_go:
            case march_Type.aid_army_go:
                label.text = I18N.T("march_type_30");
                break;
            case march_Type.resource_go:
                label.text = I18N.T("march_type_31");
                break;
            case march_Type.excavate_relic_go:
                label.text = I18N.T("march_type_32");
                break;
            default:
                label.text = I18N.T("march_info_1_a");
                break;
        }
        label = this.getElement<UILabel>("Mid/Btn_Auto/Label");
        label.text = I18N.T("march_info_2");
        label = this.getElement<UILabel>("Mid/Btn_March/Label");
        label.text = I18N.T("march_info_3");
    }
    #endregion

    /// <summary>
    /// Any change in the army selection refreshes the carry-weight label.
    /// </summary>
    private void OnMarchPrepareArmyChanged(CoreEvent<bool> armyType)
    {
        UpdateResGather(DataMgr.CurCastleInfo);
    }

    /// <summary>
    /// Filter values above 5 are level buttons (value minus 5, so 7 means level 2); values up to 5
    /// pick a type. _curType keeps the value for SortArmy, InitCurCount and both auto-fill
    /// routines.
    /// </summary>
    private void OnMarchFilterItemClicked(CoreEvent<int> armyType)
    {
        _curType = armyType.Data;
        
        // Level mode adds to the current selection instead of resetting it: non-full rows of that
        // level are topped up until the cap is reached.
        if (_curType > 5)
        {
            int total = _lastTotal;
            for (int i = 0; i < _items.Count; i++)
            {
                if (_items[i].CurCount == _items[i].Total)
                {
                    continue;
                }
                int lv = int.Parse(ConfigMgr.Instance.getValue(_items[i].Id, "lv", "fight_arms"));
                if (lv == _curType - 5)
                {
                    int sub = _items[i].Total - _items[i].CurCount;
                    // Remaining capacity under the cap. For example, with AllArmyCount 1000 and
                    // total 700 this is 300; a row with room 500 takes 300 and the loop ends,
                    // while a row with room 200 takes all 200 and the loop goes on.
                    int experienceNum = AllArmyCount - total;
                    if (sub >= experienceNum)
                    {
                        _items[i].AddCount(experienceNum);
                        total += experienceNum;
                        break;
                    }
                    _items[i].AddCount(sub);
                    total += sub;
                }
            }
            if (_filter != null)
            {
                // Hands the new total to the filter; _lastTotal is not changed here.
                _filter.SetFilterTotalArmy(total);
            }
        }
        else
        {
            ResetSlider();
            // Resource marches sort by level and take weight-aware counts (order 1); others sort
            // by fight value (order 0).
            if (mData_info != null && mData_info.m_type == march_Type.resource_go)
            {
                SortArmy(1, armyType.Data);
                InitCurCount(1);
            }
            else
            {
                SortArmy(0, armyType.Data);
                InitCurCount(0);
            }
            Init();
        }
    }

    /// <summary>
    /// A non-zero itemId means a speed item is in use: its name and count are shown, and the time
    /// becomes lastMarchTime reduced by the itemLastMarchTime fraction, for example 600 × (1 −
    /// 0.25) = 450.
    /// </summary>
    private void UserMassItem(CoreEvent<bool> user)
    {
        if (BattleMassDataMgr.Instance.ItemBattleMass.itemId != 0)
        {
            m_Prop_name.text = I18N.T(ConfigMgr.Instance.getValue(BattleMassDataMgr.Instance.ItemBattleMass.itemId, "key_name", "item_bag"));
            m_Prop_count.text = BattleMassDataMgr.Instance.ItemBattleMass.userItemNum.ToString();
            // The cast truncates toward zero, and the result also becomes March_Time for the
            // request.
            int showTime = (int)(BattleMassDataMgr.Instance.lastMarchTime * (1 - BattleMassDataMgr.Instance.itemLastMarchTime));
            m_lbl_Time.text = UIUsefulTool.FormatTimeStr(showTime);
            March_Time = showTime;
        }
        else
        {
            m_Prop_name.text = I18N.T("union_battle_30");
            m_Prop_count.text = "0";
        }
    }

    #region HeroModel And MassModel

    /// <summary>
    /// 初始化带菜刀英雄模式
    /// </summary>
    private void Init_Hero_Model()
    {
        // The hero offered first is HeroMgr's default for this march's hero state (see
        // GetHeroState).
        HeroInfo hInfo = HeroMgr.Instance.GetDefaultHeroForFunc(GetHeroState());

        if (!HeroItem.gameObject.activeSelf)
        {
            HeroItem.gameObject.SetActive(true);
        }
        // Reparented first and then zeroed, so the item sits exactly on the anchor.
        HeroItem.parent = heroItem_Pos;
        HeroItem.localPosition = Vector3.zero;
        if (hInfo != null)
        {
            // Registers the energy plus handler again, as InitFields already did, when a default
            // hero exists.
            SetButtonClickEvent(getChild("Top/Weight/Btn_Plus").GetComponent<UIButton>(), On_Add_Energy);
            Init_Hero(hInfo);
        }
        else
        {
            noCanSelectHero.gameObject.SetActive(false);
            CancelSelect();
        }
        SetButtonClickEvent(getChild("Top/Number/Btn_Plus").GetComponent<UIButton>(), On_Add_Buff);
    }

    /// <summary>
    /// 跳转到使用道具界面
    /// </summary>
    private void Btn_OpenPropUI()
    {
        // The list is only tested for emptiness; the item page opens only when at least one troop
        // is selected.
        List<Army_Info> alist = new List<Army_Info>();
        for (int i = 0; i < _items.Count; i++)
        {
            MarchPrepareItem child = _items[i];

            int num = child.CurCount;
            if (0 < num)
            {
                Army_Info armyinfo = new Army_Info();
                armyinfo.AID = child.Id;
                armyinfo.ACount = num;
                alist.Add(armyinfo);
            }
        }

        if (alist.Count > 0)
        {
            // 使用道具加速
            BattleMassDataMgr.Instance.MassItemType = MassItemType.AddMarchSpeed;
            // MassItemType is set first so the item page opens in march-speed mode.
            UIMgr.Instance.Open(EUIPage.UI_Battle_Mass_User_Item);
        }
        else
        {
            // 提示没有带兵
            UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_10"), false);// 没有选择携带
        }
    }


    #endregion
    #region UI事件
    /// <summary>
    /// 关闭UIios
    /// </summary>
    private void Btn_ClosePanel()
    {
        // Clears the static default hero so the next hero picker does not preselect this panel's
        // hero, then also closes the UI_Empty page.
        Close();
        UIHeroChangeCommon.defaultHeroID = 0;
        UIMgr.Instance.Close(EUIPage.UI_Empty);
    }
    /// <summary>
    /// 获取士兵信息
    /// </summary>
    /// <param name="e"></param>
    private void GetTroopInfoDone(CoreEvent<bool> e)
    {
        // Once OnFillPage has run, later troop replies are ignored, so the rows are built only
        // once.
        if (isAcitive)
        {
            return;
        }
        GetTroopDone = e.Data;
        OnFillPage();
    }
    /// <summary>
    /// 获取英雄完成
    /// </summary>
    /// <param name="e"></param>
    private void GetHeroInfoDone(CoreEvent<bool> e)
    {
        // Sets the hero flag from the event and retries the fill.
        GetHeroDone = e.Data;
        OnFillPage();
    }
    /// <summary>
    /// 填充
    /// </summary>
    private void OnFillPage()
    {
        // Set before the readiness check, so even an incomplete first attempt blocks later troop
        // events in GetTroopInfoDone.
        isAcitive = true;
        if (GetTroopDone && GetHeroDone)
        {
            InitPanel();
            // Auto-selection runs only when the troop warning is not showing.
            if (!lbl_TroWaring.gameObject.activeInHierarchy)
            {
                Btn_AutoSelect();
            }
        }
    }

    /// <summary>
    /// 初始化面板 加载各个兵
    /// </summary>
    private void InitPanel()
    {
        // Sets the cap, the filter maximum and the rows; it needs CurCastleInfo and stops with a
        // log entry when that is missing.
        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        if (null == cInfo)
        {
            Log.ETag("castle", "cant found CurCastleInfo");
            return;
        }

        // Aid and join-mass marches are capped by both the requested m_Count and the castle's
        // maximum, for example min(3000, 5000) = 3000; other types use the castle maximum.
        if (mData_info.m_type == march_Type.aid_army_go ||
            mData_info.m_type == march_Type.march_massing_go)
        {
            AllArmyCount = (mData_info.m_Count <= cInfo.MaxMarchCount) ? mData_info.m_Count : cInfo.MaxMarchCount;
        }
        else
        {
            AllArmyCount = cInfo.MaxMarchCount;
        }

        if (_filter != null)
        {
            // The filter cannot go beyond the troops actually at home: for example, 1200 normal
            // troops against a cap of 5000 gives 1200.
            int sum = Mathf.Min(cInfo.Troops.Sum(pair => pair.Value.NormNum), AllArmyCount);
            _filter.SetFilterMaxArmy(sum);
        }
        else
        {
            Log.ETag("marchFilter", "_filter is null");
        }

        // 已携带兵力
        SelArmyNum = 0;
        // With no troops in the city, an empty-state page shows, the auto button text turns gray
        // and the button is disabled; otherwise rows are built, laid out and the energy and time
        // are computed.
        if (DataMgr.Instance.GetCityArmyCount(DataMgr.CCastleGuid) <= 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "army_info_27", true, -360f);
            var label = this.getElement<UILabel>("Mid/Btn_Auto/Label");
            if (label != null)
            {
                // Only the text colour changes here; the click is blocked by isEnabled below.
                label.SetText(new UiLabelText(label.text, Color.gray));
            }
            if (_btnFilter)
            {
                _btnFilter.isEnabled = false;
            }
            else
            {
                Log.ETag("march", "_btnFilter is null");
            }
        }
        else
        {
            if (_btnFilter)
            {
                _btnFilter.isEnabled = true;
            }
            // The steps after FillArmy depend on the rows existing: Repos lays them out, and the
            // energy and time readouts use the hero and troop state.
            FillArmy();                    
            
            // 计算重新定位Grid
            Repos();
            // 载重或体力设置初始化
            Change_Weight_HeroEnergy();
            // 计算行军时间开销
            Count_March_Speed();
        }
    }
    /// <summary>
    /// 通过生成的格子进行填充数据
    /// </summary>
    private void FillArmy()
    {
        // Builds one row per troop type at home, in the castle's sorted order, skipping excluded
        // types and types with no normal troops.
        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        if (null == cInfo)
        {
            Log.ETag("castle", "cant found CurCastleInfo");
        }
        else
        {
            // Rows are looked up by troop id string in this table; an id that is not in the table
            // makes the indexer throw.
            Dictionary<string, Dictionary<string, string>> fightarms_conf = ConfigMgr.Instance.getTable("fight_arms");
            // 根据兵种配置获取库存数量 兵种筛选 兵种sortarms

            cInfo.SortTroops();

            // SortTroops runs first, so the copied key list, and with it the initial row order,
            // follows the castle's sort.
            List<string> k = new List<string>(cInfo.Troops.Keys);
            for (int i = 0; i < k.Count; i++)
            {
                // Troop types whose fight_arms type starts with "5" get no row.
                string aid = k[i];

                // 如果是城墙就不放兵进来了
                if (fightarms_conf[aid]["type"].Substring(0, 1) == "5")
                {
                    continue;
                }

                // Transport marches leave out the two races "11" and "12".
                Dictionary<string, string> fInfo = fightarms_conf[aid];

                // 运输行军时屏蔽运输战车和运输战舟
                if (mData_info.m_type == march_Type.transport_army_go)
                {
                    if (fInfo["race"].Equals("11")
                     || fInfo["race"].Equals("12"))
                    {
                        continue;
                    }
                }

                // Types with no normal troops get no row.
                int num = cInfo.GetTroopNormalNum(aid);
                if (0 >= num)
                {
                    continue;
                }

                Transform itemObj;
                // An id that already has a row is skipped, so filling again cannot duplicate rows.
                if (armsItem.ContainsKey(aid))
                {
                    continue;
                }
                if (!armsItem.TryGetValue(aid, out itemObj))
                {
                    itemObj = TroopItem.InstantiateObj();
                    armsItem[aid] = itemObj;
                    _itemGroup.Add(itemObj);
                }

                if (!itemObj)
                {
                    continue;
                }

                // The row object is named after the troop id.
                itemObj.name = aid;

                // 设置拖动条在index点
                MarchPrepareItem mpi = new MarchPrepareItem(int.Parse(aid), cInfo.GetTroopNormalNum(aid), itemObj);
                // The row reports slider moves, typed input and submit back to this panel; these
                // three callbacks keep SelArmyNum, the weight and the troop id list in step.
                mpi.OnSliderChange = OnArmyItemSliderChange;
                mpi.OnInputChange = SelArmyNumChange;
                mpi.OnSubmit = NullValueValidate;

                mpi.Init(fInfo, mData_info, num);
                _items.Add(mpi);

                // 放入格子
                UIUsefulTool.SetGridChild(itemObj, _gridTrans, true);
            }
        }
        // No rows at all (for example, every troop type was filtered out) shows the same empty
        // state as having no troops.
        if (_itemGroup.Count == 0)
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "army_info_27", true, -360f);
            if (_btnFilter)
            {
                _btnFilter.isEnabled = false;
            }
            else
            {
                Log.ETag("march","_btnFilter is null");
            }
        }
    }



    /// <summary>
    /// 选择英雄团委防守
    /// </summary>
    /// <param name="mInfo"></param>
    private void HeroChangeCommon_HeroSelectFunc(HeroInfo mInfo)
    {
        // A pick from the hero picker refreshes the hero slot and then re-runs auto-selection,
        // since hero properties change the weight-based resource fill.
        Init_Hero(mInfo);
        Btn_AutoSelect();
    }

    /// <summary>
    /// 初始化英雄ITem
    /// </summary>
    /// <param name="hInfo"></param>
    private void Init_Hero(HeroInfo hInfo)
    {
        // 点击显示hero的按钮
        isHero_Choiced = true;
        // cancelHero lets SelectHero pass this hero to the picker as its default.
        cancelHero = true;
        // Provisional id; the branches below may reset it to 0.
        m_Hero_id = (int)hInfo.heroID;
        HItem_Pic.spriteName = HeroMgr.Instance.ShowHeroIcon(hInfo.heroFace, 1);
        HItem_Pic_Bg.SetActive(false);
        HItem_Lv.text = hInfo.heroLevel.ToString();
        HItem_Name.text = hInfo.heroName;
        noCanSelectHero.gameObject.SetActive(true);
        heroInfoParant.gameObject.SetActive(true);
        noSelectHero.gameObject.SetActive(false);

        // For transport, aid and zone marches the hero is only displayed, with its state in a
        // coloured tag, and m_Hero_id becomes 0, so property lookups, the march time and the sent
        // HeroID all use 0.
        if (mData_info.m_type == march_Type.transport_army_go ||
            mData_info.m_type == march_Type.aid_army_go ||
            mData_info.m_type == march_Type.zone_army_go)
        {
            HItem_Name.text = string.Format("[{0}]{1}[-]", "F65533", (hInfo.heroName + "(" + HeroMgr.Instance.GetStateStrByState(hInfo.heroState) + ")"));
            m_Hero_id = 0;
            heroInfo.gameObject.SetActive(false);
            m_Hero_block.SetActive(true);
        }
        else
        {
            // Any heroState other than 1 clears the selection; state 1 keeps the hero active with
            // a white name.
            if (hInfo.heroState != 1)
            {
                noCanSelectHero.gameObject.SetActive(false);
                CancelSelect();
            }
            else
            {
                noCanSelectHero.gameObject.SetActive(false);
                heroInfo.gameObject.SetActive(true);
                HItem_Name.text = string.Format("[{0}]{1}[-]", "FFFFFF", hInfo.heroName);
                m_Hero_id = (int)hInfo.heroID;
                m_Hero_block.SetActive(false);
            }
        }

        // Runs after m_Hero_id is settled, because the energy cost and march speed both read hero
        // properties by id.
        Change_Weight_HeroEnergy();

        // 加载行军时间
        Count_March_Speed();
    }

    /// <summary>
    /// 取消当前选择的英雄
    /// </summary>
    private void CancelSelect()
    {
        // Resets the slot to the empty portrait and id 0, then refreshes energy and time without a
        // hero.
        heroInfoParant.gameObject.SetActive(false);   // 取消选择且没有选底下选择英雄按钮
        HItem_Pic.spriteName = "Hero_black";
        HItem_Pic_Bg.SetActive(true);
        cancelHero = false;
        isHero_Choiced = false;
        m_Hero_id = 0;
        noSelectHero.gameObject.SetActive(true);
        Change_Weight_HeroEnergy();

        // 加载行军时间
        Count_March_Speed();
    }

    /// <summary>
    /// 滑杆
    /// </summary>
    /// <param name="sliderInput">Slider input.</param>
    /// <param name="maxNum">Max number.</param>
    /// <param name="before">The before.</param>
    public void OnArmyItemSliderChange(SliderInput sliderInput, int maxNum, int before)
    {

        // The slider position is a fraction of this row's maximum. For example, with AllArmyCount
        // 1000, SelArmyNum 900, before 100, maxNum 500 and slider 0.8, now is 400; 900 − 100 + 400
        // = 1200 is over the cap, so the row is clamped to 1000 − 900 + 100 = 200 (slider 0.4).
        int now = Mathf.RoundToInt(sliderInput.SliderValue * maxNum);
        // 防止携带兵力超过队列当前行军携带兵力
        if (SelArmyNum - before + now > AllArmyCount)
        {
            sliderInput.SetSlider((AllArmyCount - SelArmyNum + before) / ((float)maxNum));
            sliderInput.SetInput((AllArmyCount - SelArmyNum + before).ToString());
        }
        else
        {
            sliderInput.SetInput(now.ToString());
        }
        UpdateTotalArmy();
    }

    /// <summary>
    /// 更新兵种总数
    /// </summary>
    private void UpdateTotalArmy()
    {
        // Recounts from the rows and syncs SelArmyNum, _lastTotal and the filter; updating
        // _lastTotal here keeps the next filter callback from seeing a difference and moving
        // troops again.
        int total = GetTotal();
        SelArmyNum = total;
        _lastTotal = total;
        _filter.SetFilterTotalArmy(total);
        UpdateFilterBtnStatus();
    }

    /// <summary>
    /// 获取兵种总数
    /// </summary>
    /// <returns></returns>
    int GetTotal()
    {
        // Plain sum of CurCount over the rows, with no cap applied.
        int result = 0;
        for (int i = 0, imax = _items.Count; i < imax; i++)
        {
            MarchPrepareItem child = _items[i];
            result += child.CurCount;
        }
        return result;
    }

    /// <summary>
    /// 格子Input
    /// </summary>
    /// <param name="sliderInput">Slider input.</param>
    /// <param name="before">Before.</param>
    /// <param name="maxNum">Max number.</param>
    private int SelArmyNumChange(SliderInput sliderInput, int before, int maxNum, int id)
    {
        // Typed input; returns the value the row should remember as its new "before". An empty box
        // returns the old value unchanged and is left for NullValueValidate on submit.
        if (sliderInput.InputValue == string.Empty)
        {
            return before;
        }

        int now = int.Parse(sliderInput.InputValue);
        // Fed the unclamped value; Count_Army_List only cares whether the count moves between zero
        // and non-zero.
        Count_Army_List(before, now, id);
        if (now > maxNum)
        {
            now = maxNum;
        }
        // 防止携带兵力超过队列当前行军携带兵力
        if (SelArmyNum - before + now > AllArmyCount)
        {
            // Over the cap, the row's old share is taken off and the row gets only what is left.
            // For example, AllArmyCount 1000, SelArmyNum 800, before 100 and typed 500 give
            // SelArmyNum 700, now 300, and SelArmyNum 1000 after the increment below.
            SelArmyNum -= before;
            before = 0;
            now = AllArmyCount - SelArmyNum;
        }
        else
        { // 正常情况下
            before = now;
        }
        sliderInput.SetInput(now.ToString());
        SelArmyNum += now - before;
        Change_Weight_HeroEnergy();

        // Keeps the total from going negative.
        SelArmyNum = SelArmyNum >= 0 ? SelArmyNum : 0;
        sliderInput.SetSlider(now / (float)maxNum);
        return before;
    }

    /// <summary>
    /// 格子取 0 的操作
    /// </summary>
    /// <param name="sliderInput">Slider input.</param>
    /// <param name="before">Before.</param>
    private int NullValueValidate(SliderInput sliderInput, int before, int id)
    {
        // On submit an empty box becomes 0: the row's old count is taken off SelArmyNum, for
        // example 150, and its id leaves curAlist, which recomputes the march time.
        if (sliderInput.InputValue == string.Empty)
        {
            sliderInput.SetInput("0");
            int now = 0;
            Count_Army_List(before, now, id);
            SelArmyNum += now - before;
            Change_Weight_HeroEnergy();
            sliderInput.SetSlider(0);
            before = 0;
        }
        return before;
    }


    /// <summary>
    /// 载重或体力设置初始化
    /// </summary>
    private void Change_Weight_HeroEnergy()
    {
        // Once a march is sent, the readout is frozen.
        if (_hasSend)
        {
            return;
        }
        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        float energy = 0;
        int beishu = 1;
        string beishuString;
        // Barbarian and monster marches show an energy cost; every other type shows the weight
        // icon and disables and blackens the weight plus button.
        switch (mData_info.m_type)
        {
            case march_Type.tribeCastle_go:   // 攻击野蛮人
                // Hero property in percent, scaled by 0.01 below.
                float hero_energy_down = HeroMgr.Instance.GetHeroProperty(m_Hero_id, "hero_energy_consume_down");    // 英雄消耗体力降低
                beishuString = ConfigMgr.Instance.getValue(DataMgr.Instance.SelectDetialInfo.id, "tili", "map_barbarian_camp");
                if (!string.IsNullOrEmpty(beishuString))
                {
                    beishu = int.Parse(beishuString);
                }
                hero_energy_down += HeroMgr.Instance.GetHeroProperty(m_Hero_id, "barbarian_energy_down");// 攻击野蛮人消耗体力降低
                // For example, a camp cost of 10, hero reductions totalling 20 percent and a
                // Hero_Energy_Down of 0.1 give 10 × (1 − 0.3) = 7, shown as "7/current energy"; N0
                // rounds the float.
                energy = beishu * (1 - (hero_energy_down * 0.01f + cInfo.BuffAttri.Hero_Energy_Down + cInfo.BuffAttri.Tribe_Energy_Down));
                UpdateWeight(string.Format("{0:N0}/{1:N0}", energy, DataMgr.Instance.UserData.HeroPoint.CurrentNum));
                spr_Energy_Icon.SetActive(true);
                break;

            case march_Type.hero_go: // 攻击怪物 英雄攻击体力消耗降低万分比
                // The boss table's "tili" value multiplies the cost; it stays 1 when empty.
                float energy_down = HeroMgr.Instance.GetHeroProperty(m_Hero_id, "hero_energy_consume_down");    // 英雄消耗体力降低
                beishuString = FGetTableValue.Get_Boss_Content(DataMgr.Instance.SelectDetialInfo.id, "tili");
                if (!string.IsNullOrEmpty(beishuString))
                {
                    beishu = int.Parse(beishuString);
                }
                energy_down += HeroMgr.Instance.GetHeroProperty(m_Hero_id, "monster_energy_down");// 英雄攻击怪物消耗体力降低
                // Monster_Energy_Down is in ten-thousandths while the hero value is in percent.
                // For example, 10 × (1 − (10 × 0.01 + 1000 × 0.0001 + 0)) = 8.
                energy = beishu * (1 - (energy_down * 0.01f + cInfo.BuffAttri.Monster_Energy_Down * 0.0001f + cInfo.BuffAttri.Hero_Energy_Down));
                UpdateWeight(string.Format("{0:N0}/{1:N0}", energy, DataMgr.Instance.UserData.HeroPoint.CurrentNum));
                spr_Energy_Icon.SetActive(true);
                break;
            // hero_back shares the default branch.
            case march_Type.hero_back:
            default:
                spr_Weight_Icon.SetActive(true);
                getChild("Top/Weight/Btn_Plus").GetComponent<UIButton>().enabled = false;
                getChild("Top/Weight/Btn_Plus").GetComponent<UISprite>().color = Color.black;
                break;
        }
    }

    /// <summary>
    /// 载重 资源 设置
    /// </summary>
    /// <param name="cInfo"></param>
    private void UpdateResGather(UserCastleInfo cInfo)
    {
        // Weight = SelAllWeight × (hero weight percent × 0.01 + castle Weright_Added). For
        // example, 700 × (0.2 + 1.0) = 840. Aid marches use a hero term of 0, and energy modes
        // leave the label alone.
        float hero_weight = 0;
        switch(mData_info.m_type)
        {
            case march_Type.tribeCastle_go:// 攻击野蛮人
            case march_Type.hero_go: // 攻击怪物
                break;
            case march_Type.aid_army_go: //援助时背包容量不受英雄属性播报的影响
                // hero_weight is still 0 here, so only the castle buff scales the weight.
                UpdateWeight(string.Format("{0:N0}", (SelAllWeight) * (hero_weight + cInfo.BuffAttri.Weright_Added)));
                break;
            default:
                // The property is a percent, so 20 becomes 0.2.
                hero_weight = HeroMgr.Instance.GetHeroProperty(m_Hero_id, "weight") * 0.01f;
                UpdateWeight(string.Format("{0:N0}", (SelAllWeight) * (hero_weight + cInfo.BuffAttri.Weright_Added)));
                break;
        }
    }
    #endregion
    #region 填充数据中的按钮事件

    /// <summary>
    /// 点击“发出行军”时验证
    /// </summary>
    private void SendmarchRequest()
    {
        // Checks in this order: at least one troop selected, a free march slot, the total within
        // the cap, then an optional confirmation for certain city buffs.
        List<Army_Info> Alist = new List<Army_Info>();
        int allcount = 0;
        // 获取梯队兵力
        for (int i = 0; i < _items.Count; i++)
        {
            MarchPrepareItem child = _items[i];
            int num = child.CurCount;
            if (0 < num)
            {
                Army_Info armyinfo = new Army_Info();
                armyinfo.AID = child.Id;
                armyinfo.ACount = num;
                Alist.Add(armyinfo);
                allcount += num;
            }
        }
        
        // Nothing selected: an error dialog shows and nothing is sent.
        if (Alist.Count == 0)
        {
            UIMgr.Instance.PopupDialog((Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_59"));
            return;
        }

        //判断行军数量
        if (DataMgr.Instance.HasNotFreeMarchBar())
        {
            // No free march slot.
            UIMgr.Instance.ShowNotHaveEnoughArmy();
            return;
        }

        //出征兵力大于上限
        if (allcount > AllArmyCount)
        {
            // The row sum can be above the cap, because rows are changed through several paths.
            UIMgr.Instance.PopupDialog((Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_61"));
            return;
        }

        // Attack, aid and mass types ask for confirmation when the city has one of the listed
        // buffs; other types send at once.
        switch (mData_info.m_type)
        {
            case march_Type.attack_league_go: //王国地图向盟友发起攻击(20101、20102、20103、20104诅咒的祝福)
            case march_Type.aid_army_go:      //派兵援助同盟城市
            case march_Type.mass_prepare:     //集结准备
            case march_Type.march_massing_go: //加入集结
            case march_Type.attack_go://发起攻击 20101和20102 不能攻击非联盟城市的城堡、谷仓粮仓等资源
            case march_Type.zone_attack_go:   //NPC要塞描述中的发动攻击 20101和20102 不能攻击非联盟城市的城堡、谷仓粮仓等资源
                // Buff ids 20101 to 20104 trigger the dialog.
                var cInfo = DataMgr.CurCastleInfo;
                List<int> cbuffs = cInfo.CityBuffList;
                int index =
                    cbuffs.FindIndex(
                        x =>
                            x == 20101 || x == 20102 ||
                            x == 20103 || x == 20104);
                if (index > -1)
                {
                    // Sends only when the dialog reports select == 1.
                    UIMgr.Instance.PopupDialog((select) =>
                    {
                        if (select == 1)
                        {
                            RealSendMarch(Alist, allcount);
                        }
                    }, I18N.T("alliance_administration_11_1"), I18N.T("research_btn_2"), I18N.T("research_16"),
                        I18N.T("magic_prompt_4"));
                }
                else
                {
                    RealSendMarch(Alist, allcount);
                }
                break;
            default:
                // All other types skip the buff check.
                RealSendMarch(Alist, allcount);
                break;
        }
    }

    private void RealSendMarch(List<Army_Info> Alist,int allcount)
    {
        // Set before any routing, so the energy readout stops updating from here on.
        _hasSend = true;
        marchinfo info = new marchinfo();
        info.Target = mData_info.Pos;
        // An unchosen hero is sent as 0 even when m_Hero_id still holds a value.
        if (isHero_Choiced)
        {
            info.HeroID = m_Hero_id;
        }
        else
        {
            info.HeroID = 0;
        }
        info.Alist = Alist;
        info.MType = mData_info.m_type;
        info.Kingdom_id = DataMgr.CKingID;
        // Mass preparation and joining go through BattleMassDataMgr; attack types and the default
        // send March_Time with the request.
        switch (mData_info.m_type)
        {
            case march_Type.mass_prepare: // 集结准备
                BattleMassDataMgr.Instance.Send_Battle_Mass_Request(info);
                break;
            case march_Type.attack_go://发起攻击
            case march_Type.attack_league_go: //王国地图向盟友发起攻击
            case march_Type.zone_attack_go://NPC王国要塞冲锋 描述界面中的发动攻击
                C2S.ProtoKingdomMgr.Send_march_Request(info, March_Time);
                break;
            case march_Type.march_massing_go://加入集结
                BattleMassDataMgr.Instance.Send_Battle_Mass_March_request(info, allcount);
                break;
            case march_Type.tribeCastle_go:
                // Barbarian marches need a hero, at least one troop, and current energy strictly
                // greater than the camp's "tili" cost; otherwise a dialog shows instead of
                // sending.
                if (info.HeroID == 0 || info.Alist == null || info.Alist.Count == 0)
                {
                    UIMgr.Instance.PopupDialog((Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_77"));
                }
                else if (DataMgr.Instance.UserData.HeroPoint.CurrentNum <= long.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.CSPointInfo.CastleId, "tili", "map_barbarian_camp")))
                {
                    // Stops the running guide before the low-energy dialog.
                    GuideMgr.Instance.StopGuilde(false);
                    UIMgr.Instance.PopupDialog((Action)null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("prompt_info_76"));
                }
                else
                {
                    C2S.ProtoKingdomMgr.Send_march_Request(info, March_Time);
                }
                break;
            default:
                C2S.ProtoKingdomMgr.Send_march_Request(info, March_Time);
                break;
        }
    }

    private void SelectHero()
    {
        // Tells the hero picker which hero role this march needs.
        HeroMgr.Instance.CurrentHeroChoiseType = GetHeroState();
        
        // 协作出战的英雄ID
        if (cancelHero)
        {
            // Preselects the current hero only while one is selected.
            UIHeroChangeCommon.defaultHeroID = m_Hero_id;
        }
        // The picker's choice comes back through HeroChangeCommon_HeroSelect, and a cancel through
        // CancelSelectHeroMsg.
        UIMgr.Instance.OpenWithInt(EUIPage.UI_HeroChangeCommon, DataMgr.CCastleGuid);
    }

    private HeroMgr.CommonHeroChoise GetHeroState()
    {
        // Types not listed, such as aid and transport, use the adventure role.
        HeroMgr.CommonHeroChoise state = HeroMgr.CommonHeroChoise.adventure;
        switch (mData_info.m_type)
        {
            case march_Type.resource_go:
            case march_Type.station_go:
            case march_Type.attack_league_go:
            case march_Type.excavate_relic_go:
                state = HeroMgr.CommonHeroChoise.Expeditions;
                break;
            case march_Type.hero_go:
            case march_Type.tribeCastle_go:
                state = HeroMgr.CommonHeroChoise.attackmonster;
                break;
            case march_Type.mass_prepare:
                state = HeroMgr.CommonHeroChoise.mass;
                break;
            case march_Type.attack_go:
            case march_Type.zone_attack_go:
                state = HeroMgr.CommonHeroChoise.Expeditions;
                break;
            default:
                break;
        }
        return state;
    }

    /// <summary>
    /// Heros the bg button.
    /// </summary>
    /// <param name="go">Go.</param>
    private void HeroItemToggle(GameObject go)
    {
        //获得或失去英雄
        if (isHero_Choiced)
        {
            // Toggling off remembers the hero in m_Default_Hero_id; toggling on restores it. Only
            // the march time is recomputed.
            m_Default_Hero_id = m_Hero_id;
            m_Hero_id = 0;
            isHero_Choiced = !isHero_Choiced;
        }
        else
        {
            // Restores the remembered id, which is 0 if nothing was remembered.
            m_Hero_id = m_Default_Hero_id;
            isHero_Choiced = !isHero_Choiced;
        }

        // 计算行军时间开销
        Count_March_Speed();
    }

    private void BtnOpenFilter()
    {
        if (_filter != null)
        {
            // Shows the popup, then refreshes which type and level buttons are usable.
            _filter.Show();
            UpdateFilterBtnStatus();
        }
    }

    /// <summary>
    /// 置空格子数量
    /// </summary>
    void ResetSlider()
    {
        // Zeroes every row's slider before a new auto-fill; null rows are logged and skipped.
        for (int i = 0; i < _items.Count; i++)
        {
            MarchPrepareItem child = _items[i];
            if (null == child)
            {
                Log.ETag("marchPrepare", "获取ArmyGrid child失败");
                continue;
            }
            child.SetSlider(0);
        }
    }
    /// <summary>
    /// 自动选择兵种
    /// </summary>
    private void Btn_AutoSelect()
    {

        // No troops in the city means nothing to select.
        if (DataMgr.Instance.GetCityArmyCount(DataMgr.CCastleGuid) <= 0)
        {
            return;
        }

        // Clears all rows first, so the fills below start from zero.
        ResetSlider();
        if (mData_info != null && mData_info.m_type == march_Type.resource_go)
        {
            ProcessResourceGather();
        }
        else
        {
            // Sorts by fight value with the current _curType rows first (the 1 only picks the sort
            // path), then fills greedily.
            SortArmy(0, 1);
            ProcessBattle();
        }
    }
    /// <summary>
    /// Greedy fill in row order: rows not matching _curType get 0; the others take all their normal
    /// troops until the cap, and the row that crosses the cap gets a fraction. For example, with
    /// cap 1000 and rows of 600 and 700, the sliders are 1 and 400/700 ≈ 0.571, and later rows get
    /// 0.
    /// </summary>
    private void ProcessBattle()
    {
        // hid only appears in the log message and stays 0.
        int hid = 0;
        int max = _items.Count;
        _totalSelect = 0;
        for (int i = 0; i < max; i++)
        {
            MarchPrepareItem child = _items[i];
            if (null == child)
            {
                Log.ETag("marchPrepare", "获取child失败,hid:{0}", hid);
                continue;
            }

            // The index follows the current list order, which SortArmy may have changed.
            child.SetIndex(i);
            int aid = child.Id;

            bool shouldZero = false;
            // _curType 0 means no filter; otherwise the first digit of the row's type must match.
            if (_curType > 0)
            {
                int armyType = int.Parse(ConfigMgr.Instance.getValue(aid, "type", "fight_arms").Substring(0, 1));
                if (_curType != armyType)
                {
                    shouldZero = true;
                }
            }

            if (shouldZero)
            {
                child.SetSlider(0);
            }
            else
            {
                UserCastleInfo cInfo = DataMgr.CurCastleInfo;
                int num = cInfo.GetTroopNormalNum(aid + "");
                // Troop counts come from the castle, not from the row's Total.
                if (_totalSelect + num > AllArmyCount)
                {
                    // The slider is a fraction of this troop's count, so the remainder is divided by it.
                    child.SetSlider(((float)(AllArmyCount - _totalSelect)) / num);
                    _totalSelect = AllArmyCount;
                }
                else
                {
                    _totalSelect += num;
                    child.SetSlider(1);
                }
            }
            hid = 0;
        }
        // Re-lays out the grid after the slider changes.
        Repos();
    }

    /// <summary>
    /// Re-indexes rows in list order, sends the row total to the filter, and lays out the grid.
    /// </summary>
    void Init()
    {
        // Only the filter gets this total; SelArmyNum and _lastTotal are untouched.
        int total = 0;
        for (int i = 0; i < _items.Count; i++)
        {
            MarchPrepareItem child = _items[i];
            if (null == child)
            {
                continue;
            }
            child.SetIndex(i);
            total += _items[i].CurCount;
        }
        if (_filter != null)
        {
            _filter.SetFilterTotalArmy(total);
        }
        Repos();
    }

    /// <summary>
    /// Clears every row's count before InitCurCount recomputes them.
    /// </summary>
    private void ResetCurCount()
    {
        for (int i = 0, imax = _items.Count; i < imax; i++)
        {
            _items[i].SetCurCount(0);
        }
    }

    /// <summary>
    /// Sets row counts directly. The first path fills whole rows up to the cap and zeroes rows of
    /// other types; the second (order 1 with _curType 5 or more) fills by carry weight up to the
    /// tile's resource count.
    /// </summary>
    void InitCurCount(int order)
    {
        // Starts from zero, so counts from a previous choice do not add up.
        ResetCurCount();

        int totalSell = 0;
        int maxSell = 0;
        // Without tile info maxSell stays 0, and the weight path then selects nothing.
        if (DataMgr.Instance.CSPointInfo != null)
        {
            maxSell = DataMgr.Instance.CSPointInfo.res_army_count;
        }
        else
        {
            Log.ETag("march", "CSPointInfo is null");
        }
        // Hero weight percent scaled to a fraction, as in UpdateResGather.
        float hero_weight = HeroMgr.Instance.GetHeroProperty(m_Hero_id, "weight") * 0.01f;
        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        for (int i = 0; i < _items.Count; i++)
        {
            _items[i].SetIndex(i);
            int tempInt;
            // Integer division keeps the leading digit: type 203 gives 2.
            int aType = int.Parse(ConfigMgr.Instance.getValue(_items[i].Id, "type", "fight_arms")) / 100;
            // A type button (_curType below 5) always takes this path, even for resource marches.
            if (order == 0 || _curType < 5)
            {
                // 野战 区分型数大小
                if (aType != _curType && _curType < 5)
                {
                    // A row that does not match the chosen type is left at 0.
                    tempInt = 0;
                }
                else if (totalSell + _items[i].Total > AllArmyCount)
                {
                    // The row crossing the cap gets the remainder; rows after it get 0.
                    if (totalSell >= AllArmyCount)
                    {
                        tempInt = 0;
                    }
                    else
                    {
                        tempInt = AllArmyCount - totalSell;
                    }
                }
                else
                {
                    tempInt = _items[i].Total;
                }
            }
            else
            {
                // Weight path. For example, with maxSell 1000, the first row at effective weight
                // 2.5 and 300 troops uses 750 and takes all 300, leaving 250; the next row at
                // weight 4 takes ceil(250/4) = 63, maxSell becomes −2, and later rows get 0.
                int aid = _items[i].Id;
                string arms_weight = ConfigMgr.Instance.getValue(aid, "weight", "fight_arms");
                if (string.IsNullOrEmpty(arms_weight))
                {
                    Log.ETag("marchPrepare", "读取不到记录,id：{0}", aid);
                    tempInt = 0;
                }
                else
                {
                    float arms_weight_Int = float.Parse(arms_weight);
                    arms_weight_Int *= (hero_weight + cInfo.BuffAttri.Weright_Added);

                    int num = cInfo.GetTroopNormalNum(aid + "");
                    // Takes the whole row only when its load stays strictly below the remaining
                    // amount.
                    if (maxSell > (int)(num * arms_weight_Int))
                    {
                        tempInt = num;
                        maxSell -= (int)(num * arms_weight_Int);
                    }
                    else if (maxSell > 0)
                    {
                        // Rounds up, so the last row can go slightly past the resource amount.
                        int c = Mathf.CeilToInt(maxSell / arms_weight_Int);
                        tempInt = c;
                        maxSell -= (int)(c * arms_weight_Int);
                    }
                    else
                    {
                        tempInt = 0;
                    }

                }
            }
            _items[i].SetCurCount(tempInt);
            totalSell += tempInt;
        }
    }

    /// <summary>
    /// 按战力或等级排序兵种，并把当前类型的兵种排在前面
    /// </summary>
    /// <param name="order"></param>
    /// <param name="aType"></param>
    void SortArmy(int order, int aType)
    {
        // Debug log of the row names before and after sorting.
        for (int i = 0, imax = _items.Count; i < imax; i++)
        {
            Log.DTag("army", I18N.T(ConfigMgr.Instance.getValue(_items[i].Id, "key_name", "fight_arms")));
        }
        // Level filters (above 5) leave the order unchanged.
        if (aType > 5)
        {
            return;
        }
        // Order 0 with a type filter sorts by fight value from high to low; otherwise rows are
        // sorted by level from low to high. Troop id from low to high breaks ties in both cases.
        if (order == 0 && aType < 5)
        {
            _items.Sort((item1, item2) =>
            {
                int armyPoint1 = int.Parse(ConfigMgr.Instance.getValue(item1.Id, "fightvalue", "fight_arms"));
                int armyPoint2 = int.Parse(ConfigMgr.Instance.getValue(item2.Id, "fightvalue", "fight_arms"));
                int resut = armyPoint1.CompareTo(armyPoint2);
                if (resut != 0)
                {
                    // Negated, so stronger troops come first.
                    return -resut;
                }
                return item1.Id.CompareTo(item2.Id);
            });
        }
        else
        {
            // Level order from low to high, used for resource gathering.
            _items.Sort((item1, item2) =>
            {
                int armyLv1 = int.Parse(ConfigMgr.Instance.getValue(item1.Id, "lv", "fight_arms"));
                int armyLv2 = int.Parse(ConfigMgr.Instance.getValue(item2.Id, "lv", "fight_arms"));
                int resut = armyLv1.CompareTo(armyLv2);
                if (resut != 0)
                {
                    return resut;
                }
                return item1.Id.CompareTo(item2.Id);
            });
        }
        // Moves rows whose type/100 equals _curType to the front, keeping their sorted order; note
        // that it compares with the field _curType, not the aType argument.
        if (aType < 5)
        {
            List<MarchPrepareItem> list = new List<MarchPrepareItem>();
            int index;
            // Repeatedly takes the first matching row until none is left, which keeps the order
            // stable.
            do
            {
                index = _items.FindIndex(item =>
                {
                    int armyType = int.Parse(ConfigMgr.Instance.getValue(item.Id, "type", "fight_arms")) / 100;
                    return armyType == _curType;
                });
                if (index > -1)
                {
                    list.Add(_items[index]);
                    _items.RemoveAt(index);
                }
            } while (index != -1);
            // The matching rows come first, followed by the rest in their sorted order.
            list.AddRange(_items);
            _items.Clear();
            _items.AddRange(list);
        }

        for (int i = 0, imax = _items.Count; i < imax; i++)
        {
            Log.DTag("army", I18N.T(ConfigMgr.Instance.getValue(_items[i].Id, "key_name", "fight_arms")));
        }
    }
    /// <summary>
    /// 重新定位Grid
    /// </summary>
    private void Repos()
    {
        // Does nothing when the grid component was not found.
        if (_grid)
        {
            _grid.Reposition();
        }
    }

    /// <summary>
    /// Resource-march auto-fill by sliders. It needs the tile info, the castle and its buff data,
    /// and returns with a log entry if any of them is missing.
    /// </summary>
    void ProcessResourceGather()
    {
        if (DataMgr.Instance.CSPointInfo == null)
        {
            Log.ETag("marchPrepare", "王国地图地格信息为空");
            return;
        }

        UserCastleInfo cInfo = DataMgr.CurCastleInfo;
        if (null == cInfo)
        {
            Log.ETag("castle", "获取当前城堡信息失败");
            return;
        }

        if (cInfo.BuffAttri == null)
        {
            Log.ETag("marchPrepare", "castle.BuffAttri为空");
            return;
        }

        // A tile resource count of 0 means no load limit, so only the troop cap applies, as in
        // ProcessBattle.
        int maxsell = DataMgr.Instance.CSPointInfo.res_army_count;
        // Hero weight in percent, made a fraction; with no hero the property lookup uses id 0.
        float hero_weight = HeroMgr.Instance.GetHeroProperty(m_Hero_id, "weight") * 0.01f;
        _totalSelect = 0;
        for (int i = 0; i < _items.Count; i++)
        {
            var aid = _items[i].Id + "";
            int num = cInfo.GetTroopNormalNum(aid);
            // With a type filter, rows whose type starts with a different digit are zeroed and
            // skipped.
            if (_curType > 0)
            {
                // Compares only the first character here, while SortArmy uses type/100.
                int armyType = int.Parse(ConfigMgr.Instance.getValue(aid, "type", "fight_arms", true).Substring(0, 1));
                if (_curType != armyType)
                {
                    _items[i].SetSlider(0);
                    continue;
                }
            }

            string arms_weight = ConfigMgr.Instance.getValue(aid, "weight", "fight_arms", true);
            if (string.IsNullOrEmpty(arms_weight))
            {
                Log.ETag("marchPrepare", "读取不到记录,id：{0}", aid);
                _items[i].SetSlider(0);
            }
            else
            {
                float arms_weight_Int = float.Parse(arms_weight);
                arms_weight_Int *= (hero_weight + cInfo.BuffAttri.Weright_Added);

                // No limit: whole rows are taken until the cap, and the crossing row gets a
                // fractional slider.
                if (maxsell == 0)
                {
                    if (_items[i] != null)
                    {
                        if (_totalSelect + num > AllArmyCount)
                        {
                            _items[i].SetSlider(((float)(AllArmyCount - _totalSelect)) / num);
                            _totalSelect = AllArmyCount;
                        }
                        else
                        {
                            _totalSelect += num;
                            _items[i].SetSlider(1);
                        }
                    }
                    else
                    {
                        Log.ETag("marchPrepare", "获取UISlider失败");
                    }
                }
                else if ((maxsell > (int)(num * arms_weight_Int)))
                {
                    // The whole row fits under the remaining load, so the slider goes to 1 and its
                    // load is subtracted.
                    _totalSelect += num;
                    if (_items[i] != null)
                    {
                        _items[i].SetSlider(1);
                    }
                    else
                    {
                        Log.ETag("marchPrepare", "获取UISlider失败");
                    }
                    maxsell -= (int)(num * arms_weight_Int);
                }
                else if (maxsell > 0)
                {
                    // Partial row: ceil(remaining/weight) troops, for example ceil(250/4) = 63 of
                    // 200 gives a slider of 0.315.
                    int c = Mathf.CeilToInt(maxsell / arms_weight_Int);
                    _totalSelect += c;
                    if (_items[i] != null)
                    {
                        _items[i].SetSlider(c / (float)num);
                    }
                    else
                    {
                        Log.ETag("marchPrepare", "获取UISlider失败");
                    }
                    // −1 marks the load as used up, so every following row falls to the final else
                    // and gets 0.
                    maxsell = -1;
                }
                else
                {
                    _items[i].SetSlider(0);
                }
            }
        }
        Repos();
    }
    /// <summary>
    /// 打开体力增加
    /// </summary>
    private void On_Add_Energy()
    {
        // Closes this panel before opening the energy speed-up page.
        Close();
        UIHeroChangeCommon.defaultHeroID = 0;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataOnlyUse("res_7", string.Empty));
    }
    /// <summary>
    /// 打开关闭Buff列表界面
    /// </summary>
    private void On_Add_Buff()
    {
        // Closes this panel, then opens the buff list.
        Close();
        UIMgr.Instance.OpenWithInt(EUIPage.UI_BuffList, 0);
    }
    /// <summary>
    /// 统计出行大军选用的兵士类型
    /// </summary>
    /// <param name="_before"></param>
    /// <param name="_Now"></param>
    /// <param name="_id"></param>
    private void Count_Army_List(int _before, int _Now, int _id)
    {
        // curAlist keeps the ids of rows with a non-zero count. Only a change from zero to
        // non-zero adds an id and only non-zero to zero removes it, for example 0→50 adds and
        // 50→80 does nothing; each change recomputes the march time.
        if (_Now > 0 && _before == 0)
        {
            for (int i = 0; i < curAlist.Count; i++)
            {
                if (curAlist[i] == _id)
                {
                    return;
                }
            }
            curAlist.Add(_id);
            Count_March_Speed();
        }
        else if (_Now == 0 && _before > 0)
        {
            // Removes the id and recomputes the time only if the id was in the list.
            for (int i = 0; i < curAlist.Count; i++)
            {
                if (curAlist[i] == _id)
                {
                    curAlist.Remove(_id);
                    Count_March_Speed();
                    return;
                }
            }
        }
    }
    /// <summary>
    /// 行军总耗时计算
    /// </summary>
    private void Count_March_Speed()
    {
        // Uses CurCastleInfo's position as the start and mData_info.Pos as the target.
        UserCastleInfo castle = DataMgr.CurCastleInfo;

        // The gain is in ten-thousandths.
        int speed_gain = March_Time_Compute.Get_March_Speed_Gain(m_Hero_id, mData_info.m_type);// 行军提速万分比字段
        // For example, 1550 is shown as "+15.50%".
        m_lbl_Gain.text = string.Format("+{0:N2}%", speed_gain / 100f);

        // The duration depends on the hero, the troop ids in curAlist, the march type and both
        // positions.
        int speed_time = March_Time_Compute.Get_March_Speed_Time(speed_gain, m_Hero_id, curAlist, mData_info.m_type, castle.Pos, mData_info.Pos);// 计算行军消耗时间
        // Joining a mass stores the raw time for UserMassItem, then applies the active item's
        // reduction fraction, for example 600 − 600 × 0.25 = 450.
        if (mData_info.m_type == march_Type.march_massing_go)
        {
            BattleMassDataMgr.Instance.lastMarchTime = speed_time;
            speed_time -= (int)(speed_time * BattleMassDataMgr.Instance.itemLastMarchTime);
        }
        m_lbl_Time.text = UIUsefulTool.FormatTimeStr(speed_time);
        March_Time = speed_time;
    }

    /// <summary>
    /// 行军按钮引导
    /// </summary>
    private void Guid_March_Btn()
    {
        // One-time guide per device: a zero or missing PlayerPrefs value sets the flag and turns
        // on the button effect.
        if (PlayerPrefs.GetInt(payersPrefs_str) == 0) //行军界面引导
        {
            PlayerPrefs.SetInt(payersPrefs_str, 1);
            getChild("Mid/Btn_March/FX").gameObject.SetActive(true);
        }
    }

    #endregion

    /// <summary>
    /// Last total agreed with the filter; OnMarchFilterTotalArmyChanged compares against it to
    /// decide how many troops to add or remove.
    /// </summary>
    private int _lastTotal;

    /// <summary>
    /// Set by RealSendMarch, and it stops Change_Weight_HeroEnergy from changing the readout.
    /// </summary>
    private bool _hasSend;

    /// <summary>
    /// Set by the first OnFillPage, so GetTroopInfoDone ignores later replies.
    /// </summary>
    private bool isAcitive;

    /// <summary>
    /// 是否获取到兵种数据
    /// </summary>
    private bool GetTroopDone;
    /// <summary>
    /// 是否获取到英雄数据
    /// </summary>
    private bool GetHeroDone;

    /// <summary>
    /// Popup with type and level buttons, created in InitFields.
    /// </summary>
    private MarchFilter _filter;

    /// <summary>
    /// Last filter choice: 0 means none, 1 to 5 are type digits, and above 5 is level plus 5. The
    /// sort and fill routines all read it.
    /// </summary>
    private int _curType;


    /// <summary>
    /// 当前选择的英雄是否取消选择
    /// </summary>
    private bool cancelHero;

    /// <summary>
    /// Rows by troop id string, used by FillArmy to avoid duplicates.
    /// </summary>
    private Dictionary<string, Transform> armsItem;

    /// <summary>
    /// Ids of rows with a non-zero count, kept by Count_Army_List and passed to the march-time
    /// calculation.
    /// </summary>
    private List<int> curAlist=new List<int>();

    /// <summary>
    /// Running total during ProcessBattle and ProcessResourceGather, reset at the start of each.
    /// </summary>
    private int _totalSelect;

    /// <summary>
    /// 引导
    /// </summary>
    private string payersPrefs_str = "marchprepareGuid";
}
