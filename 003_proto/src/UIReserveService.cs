/*
 * Drives a troop panel for up to three cities, with an active-service view of army and trap units
 * and a reserve view where reserve units can be chosen and called up. fillContent wires the tabs,
 * hides every bottom panel and requests reserve data. The ArmyInfo_Response event then fills the
 * city tabs and turns on the current castle's tab, and Top_ToggleChange loads that city and calls
 * Bottom_ToggleChange to build the bottom panel. The call-up button event opens a slider panel
 * whose handlers keep per-type counts in _saveValue under the city cap _gMaxValue, and
 * Start_callupButtonOnclickFunc sends those counts. Every built row is tracked in _itemGameobGroup
 * so DestroyItem can clear it before the next view is built.
 */
using proto.new_message;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIReserveService : UIBase
{
    /// <summary>
    /// Name of the selected castle, stored by Top_ToggleChange so ShowCallUpStateUi can pass it to
    /// the call-up panel; it stays empty until a castle has been shown.
    /// </summary>
    private string _cityNameStr = string.Empty;
    /// <summary>
    /// Every row clone built for a bottom panel is added here, so DestroyItem can remove the
    /// current set before another panel is built; clones not added here stay in their grids.
    /// </summary>
    private readonly List<Transform> _itemGameobGroup = new List<Transform>();
    /// <summary>
    /// Chosen call-up count per army config id, filled through OnInputChange and read by
    /// Start_callupButtonOnclickFunc; entries with a count of 0 can stay here and are skipped when
    /// the request is built.
    /// </summary>
    private readonly Dictionary<int, int> _saveValue = new Dictionary<int, int>();

    #region  程序 自动创建 Sprite Text Button（初始化）

    /// <summary>
    /// The three city tabs map to castle list positions 0, 1 and 2, whose GUIDs are held in
    /// _city1Id to _city3Id.
    /// </summary>
    private UIToggle _topCity1;
    private UIToggle _topCity2;
    private UIToggle _topCity3;

    /// <summary>
    /// Tip colliders over city tabs 2 and 3; MainUiTableShow enables each one only while its tab is
    /// disabled, so a click on a missing or Dead city shows a notice instead.
    /// </summary>
    private Transform _tipShowCollider2;
    private Transform _tipShowCollider3;

    private UILabel _topCity1Name;
    private UILabel _topCity2Name;
    private UILabel _topCity3Name;
    private UILabel _topCity1NameEnable;
    private UILabel _topCity2NameEnable;
    private UILabel _topCity3NameEnable;

    private UIToggle _bottomActiveService;
    private UIToggle _bottomReserveService;


    private UILabel _xianyiLable;
    private UILabel _yubeiyiLable;

    private UILabel _xianyiLableEn;
    private UILabel _yubeiyiLableEn;

    /// <summary>
    /// Bottom panels: part 0 is the active-service list, part 1 the reserve list with the call-up
    /// button, part 2 the slider panel and part 3 the call-up progress view; each display path
    /// hides the other three.
    /// </summary>
    private BottomPart_0 _mAsBottomPart0;
    private UILabel _mCityArmyLbl;
    private UIGrid _mCityArmyGrid;
    /// <summary>
    /// Trap header block, moved below the army rows by Bottom_ToggleChange.
    /// </summary>
    private Transform _mCityTrapTrans;
    private UILabel _mCityTrapLbl;
    private UIGrid _mCityTrapGrid;

    private BottomPart_1 _mBottomPart1;
    private BottomPart_2 _mBottomPart2;
    private BottomPart_3 _mBottomPart3;

    private UILabel _line1Lable;
    private UILabel _line2Lable;
    private UILabel _line3Lable;
    private UILabel _line4Lable;
    private UILabel _line5Lable;

    private UISprite _citySprite;
    private UILabel _cityName;

    #endregion

    /// <summary>
    /// Selected city tab (0 to 2) and bottom tab (0 active, 1 reserve); both may come from the open
    /// argument, and _topIndex is reset to the current castle's position when army info arrives.
    /// </summary>
    private int _topIndex;
    private int _bottomIndex;
    private int _curSelectCityId;

    /// <summary>
    /// Castle GUIDs for the three tabs, set in MainUiTableShow; 0 means no castle in that slot, and
    /// Top_ToggleChange then keeps the earlier selection.
    /// </summary>
    private int _city1Id;
    private int _city2Id;
    private int _city3Id;

    /// <summary>
    /// Call-up cap of the selected city, taken from ReserveServiceData.MaxValueByCity; it bounds
    /// the sum of all slider choices, and the call-up button is enabled only while it is above 0.
    /// </summary>
    private int _gMaxValue;

    /// <summary>
    /// Templates cloned for list rows and for slider rows.
    /// </summary>
    private Transform _xReserveServiceItem;
    private Slider_Item _xSliderItem;

    /// <summary>
    /// _canSelectMaxValue is the headroom left under _gMaxValue after the sum of _saveValue
    /// (_changeValue); _selTime is the scaled build time of the selection; _tempMaxValue is the cap
    /// of the row being edited, the smaller of _gMaxValue and that type's count.
    /// </summary>
    private int _canSelectMaxValue;
    private int _changeValue;
    private int _selTime;
    private int _tempMaxValue;

    public override void ClickReturnBack()
    {
        // The back action closes the panel only when IsMax() returns true; otherwise it does
        // nothing.
        if (!IsMax())
        {
            return;
        }
        Btn_CloseUIPanel();
    }

    //----------------------------------------------------------------------------------------------------------------------
    public override void Open(UIData uidata, object data = null)
    {
        // Base setup runs first, then the "ReserveServiceUI" asset is requested from the "ui.ab"
        // bundle and handed to onLoadRes.
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { "ReserveServiceUI" });
    }

    protected override void addEventListener()
    {
        // Each subscription here has a matching removal in removeEventListener; a handler added in
        // one method only would stay attached to the static event after the panel closes.
        EventSysteam.ArmyInfo_Response += ArmyInfo_ResponseFunc;
        EventSysteam.callupUIButtonOnclick += CallupUiButtonOnclickFunc;
        EventSysteam.Start_callupButtonOnclick += Start_callupButtonOnclickFunc;
        EventSysteam.callup_response += callup_responseFunc;
        EventSysteam.callup_complete += callup_completeFunc;
        EventSysteam.OnFireArmy += OnFireArmy;
    }


    private void ArmyInfo_ResponseFunc(internal_operate_type currentType)
    {
        // Refreshes the tab names and ids, finds the tab of the current castle and turns it on;
        // that toggle change runs Top_ToggleChange through the handler set in fillContent, which
        // loads the city. An index outside 0 to 2 only logs an error.
        MainUiTableShow();
        RechangeCityTab();
        if (_topIndex == 0)
        {
            _topCity1.value = true;
        }
        else if (_topIndex == 1)
        {
            _topCity2.value = true;
        }
        else if (_topIndex == 2)
        {
            _topCity3.value = true;
        }
        else
        {
            Debug.LogError("NO FIND" + _topIndex);
        }
    }

    private void RechangeCityTab()
    {
        // Sets _topIndex to the list position of DataMgr.CCastleGuid; if it is absent, _topIndex
        // keeps its earlier value, and with repeated GUIDs the last match wins.
        for (var i = 0; i < DataMgr.Instance.CastlesInfo.Count; i++)
        {
            if (DataMgr.CCastleGuid == DataMgr.Instance.CastlesInfo[i].GUID)
            {
                _topIndex = i;
            }
        }
    }

    #region 状态量设置及响应

    protected override void fillContent()
    {
        // Finds and labels all widgets, wires the tab handlers, reads the optional start tabs,
        // hides every bottom panel and asks reserveServiceMgr for reserve data; the bottom area
        // stays empty until a city tab is selected later.
        var maintitle = getElement<UILabel>("TopTitle/Bg/lbl_Title");
        maintitle.text = I18N.T("army_info_5");
        _xReserveServiceItem = getChild("x_reserveService_Item");
        _xSliderItem = getElement<Slider_Item>("x_Slider_Item");

        var returbtn = getElement<UIButton>("TopTitle/Btn_Return");

        _topCity1 = getElement<UIToggle>("TabGroup/Top/Btn_City_01");
        _topCity2 = getElement<UIToggle>("TabGroup/Top/Btn_City_02");
        _topCity3 = getElement<UIToggle>("TabGroup/Top/Btn_City_03");

        _tipShowCollider2 = getChild("TabGroup/Top/TipsCollider02");
        _tipShowCollider3 = getChild("TabGroup/Top/TipsCollider03");

        _bottomActiveService = getElement<UIToggle>("TabGroup/Bottom/Btn_activeService");
        _bottomReserveService = getElement<UIToggle>("TabGroup/Bottom/Btn_reserveService");

        _xianyiLable = getElement<UILabel>("TabGroup/Bottom/Btn_activeService/Label");
        _yubeiyiLable = getElement<UILabel>("TabGroup/Bottom/Btn_reserveService/Label");

        _xianyiLableEn = getElement<UILabel>("TabGroup/Bottom/Btn_activeService/Btn_All_enable/Label");
        _yubeiyiLableEn = getElement<UILabel>("TabGroup/Bottom/Btn_reserveService/Btn_All_enable/Label");

        _xianyiLable.text = I18N.T("army_info_28");
        _yubeiyiLable.text = I18N.T("army_info_21");

        _xianyiLableEn.text = I18N.T("army_info_28");
        _yubeiyiLableEn.text = I18N.T("army_info_21");

        var line1Tittle = getElement<UILabel>("TopPart/ProInfoGroup/Line_a/Title");
        var line2Tittle = getElement<UILabel>("TopPart/ProInfoGroup/Line_b/Title");
        var line3Tittle = getElement<UILabel>("TopPart/ProInfoGroup/Line_c/Title");
        var line4Tittle = getElement<UILabel>("TopPart/ProInfoGroup/Line_d/Title");
        var line5Tittle = getElement<UILabel>("TopPart/ProInfoGroup/Line_e/Title");

        line1Tittle.text = I18N.T("army_info_15");
        line2Tittle.text = I18N.T("army_info_33");
        line3Tittle.text = I18N.T("army_info_16");
        line4Tittle.text = I18N.T("army_info_18");
        line5Tittle.text = I18N.T("army_info_32");


        _mAsBottomPart0 = getElement<BottomPart_0>("BottomDifferent/As_BottomPart_0");
        var uiGridTrans = _mAsBottomPart0.transform.FindChild("ScrollView/UIGrid");
        _mCityArmyLbl = getElement<UILabel>(uiGridTrans, "Army_TipsBg/Label");
        _mCityArmyGrid = getElement<UIGrid>(uiGridTrans, "Army_TipsBg/Grid");
        _mCityTrapTrans = uiGridTrans.FindChild("Trap_TipsBg");
        _mCityTrapLbl = getElement<UILabel>(uiGridTrans, "Trap_TipsBg/Label");
        _mCityTrapGrid = getElement<UIGrid>(uiGridTrans, "Trap_TipsBg/Grid");

        _mBottomPart1 = getElement<BottomPart_1>("BottomDifferent/Rs_BottomPart_1");

        _mBottomPart2 = getElement<BottomPart_2>("BottomDifferent/Rs_BottomPart_2");

        _mBottomPart3 = new BottomPart_3(getChild("BottomDifferent/Rs_BottomPart_3"));

        _line1Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_a/value");
        _line2Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_b/value");
        _line3Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_c/value");
        _line4Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_d/value");
        _line5Lable = getElement<UILabel>("TopPart/ProInfoGroup/Line_e/value");

        _cityName = getElement<UILabel>("TopPart/CityGroup/NameBg/Label");
        _citySprite = getElement<UISprite>("TopPart/CityGroup");

        _topCity1Name = getElement<UILabel>("TabGroup/Top/Btn_City_01/Label");
        _topCity2Name = getElement<UILabel>("TabGroup/Top/Btn_City_02/Label");
        _topCity3Name = getElement<UILabel>("TabGroup/Top/Btn_City_03/Label");
        _topCity1NameEnable = getElement<UILabel>("TabGroup/Top/Btn_City_01/Btn_All_enable/Label");
        _topCity2NameEnable = getElement<UILabel>("TabGroup/Top/Btn_City_02/Btn_All_enable/Label");
        _topCity3NameEnable = getElement<UILabel>("TabGroup/Top/Btn_City_03/Btn_All_enable/Label");

        _topCity2Name.text = I18N.T("city_info_15");
        _topCity2NameEnable.text = I18N.T("city_info_15");
        _topCity3Name.text = I18N.T("city_info_16");
        _topCity3NameEnable.text = I18N.T("city_info_16");
        //TabGroup(顶层切换按钮组)　top
        SetButtonClickEvent(returbtn, Btn_CloseUIPanel);
        SetToggleValueChangeEvent(_topCity1, Top_ToggleChange);
        SetToggleValueChangeEvent(_topCity2, Top_ToggleChange);
        SetToggleValueChangeEvent(_topCity3, Top_ToggleChange);

        //TabGroup(底层切换按钮组)　bottom
        SetToggleValueChangeEvent(_bottomActiveService, Bottom_ToggleChange);
        SetToggleValueChangeEvent(_bottomReserveService, Bottom_ToggleChange);
        UIEventListener.Get(_tipShowCollider2).onClick = () => { TipShowColliderFunc(_tipShowCollider2); };
        UIEventListener.Get(_tipShowCollider3).onClick = () => { TipShowColliderFunc(_tipShowCollider3); };
        // A Vctor2 argument carries the start tabs, x for the city and y for the bottom tab.
        // Out-of-range values fall back to 0: x = 5 with two castles becomes 0, and y = 2 becomes
        // 0.
        if (IsArgType(typeof(Vctor2)))
        {
            var parm = GetArgData<Vctor2>();
            _topIndex = parm.x;
            _bottomIndex = parm.y;

            if (_topIndex < 0 || _topIndex >= DataMgr.Instance.GetCastleCount(0))
            {
                _topIndex = 0;
            }
            if (_bottomIndex < 0 || _bottomIndex > 1)
            {
                _bottomIndex = 0;
            }
        }
        // All four bottom panels start hidden; Bottom_ToggleChange or the call-up handlers show
        // the right one later.
        _mAsBottomPart0.gameObject.SetActive(false);
        _mBottomPart1.gameObject.SetActive(false);
        _mBottomPart2.gameObject.SetActive(false);
        _mBottomPart3.Hide();
        reserveServiceMgr.Instance.s2c_get_ReserveService_request();
    }

    #endregion

    #region 事件相关

    protected override void removeEventListener()
    {
        // Must remove exactly the handlers added in addEventListener.
        EventSysteam.ArmyInfo_Response -= ArmyInfo_ResponseFunc;
        EventSysteam.callupUIButtonOnclick -= CallupUiButtonOnclickFunc;
        EventSysteam.Start_callupButtonOnclick -= Start_callupButtonOnclickFunc;
        EventSysteam.callup_response -= callup_responseFunc;
        EventSysteam.callup_complete -= callup_completeFunc;
        EventSysteam.OnFireArmy -= OnFireArmy;
    }

    private void callup_completeFunc()
    {
        // Shows a completion notice and raises UpdataRsUI; this panel rebuilds nothing itself
        // here.
        UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_38"), false);
        EventSysteam.Raise_UpdataRsUI();
    }

    private void OnFireArmy(s2c_create_fire_army_trap_response resp)
    {
    }

    private void SetmainUiInfoShow()
    {
        // Fills the five info lines of the selected castle and returns leaving the old text if the
        // castle is not found.
        var castleInfo = DataMgr.Instance.GetCastleInfoByGuid(_curSelectCityId);
        if (castleInfo == null)
        {
            return;
        }
        var myCountArmyNum = castleInfo.ReserveServiceData.CastleArmyCount;
        var line1Str = string.Format("{0:N0}/{1:N0}", myCountArmyNum, castleInfo.TroopMaxNum);
        // Hire lines show used over max, with used computed as max minus left: a max of 10 with 3
        // left shows "7/10". N0 adds group separators and drops decimals, so 12345 shows as
        // "12,345" in an English culture.
        var line2Str = string.Format("{0:N0}/{1:N0}", castleInfo.Max_League_Hire_Num - castleInfo.Left_League_Hire_Num,
            castleInfo.Max_League_Hire_Num);
        var line3Str = string.Format("{0:N0}/h", castleInfo.Res_food.ExpendNum);
        var castleAllHurtCount = castleInfo.ReserveServiceData.AllCity_hurt_count_CountByCityID;
        var line4Str = string.Format("{0:N0}/{1:N0}", castleAllHurtCount, castleInfo.HurtMaxNum);
        var line5Str = string.Format("{0:N0}/{1:N0}",
            castleInfo.Max_Barbarian_Hire_Num - castleInfo.Left_Barbarian_Hire_Num,
            castleInfo.Max_Barbarian_Hire_Num);
        _line1Lable.text = line1Str;
        _line2Lable.text = line2Str;
        _line3Lable.text = line3Str;
        _line4Lable.text = line4Str;
        _line5Lable.text = line5Str;
    }

    private void callup_responseFunc()
    {
        // Rebuilds the bottom area as the call-up progress view.
        ShowCallUpStateUi();
    }

    private void Start_callupButtonOnclickFunc()
    {
        // Builds the request from _saveValue, skipping types with a count of 0 and sending only
        // all_count, with hurt and normal counts set to 0. For example {101: 0, 102: 5} sends one
        // entry for 102 with 5; if every count is 0 it logs and sends nothing.
        var saveValueItemGroup = new List<army_num_info>();
        foreach (var kvp in _saveValue)
        {
            if (kvp.Value == 0)
            {
                continue;
            }
            var sItem = new army_num_info
            {
                config_id = kvp.Key,
                all_count = kvp.Value,
                hurt_count=0,
                normal_count=0
            };
            saveValueItemGroup.Add(sItem);
        }
        var allnum = saveValueItemGroup.Sum(item => item.all_count);
        if (allnum == 0)
        {
            Log.ETag("reserveServiceMgr", "选择要征召的兵种");
            return;
        }
        reserveServiceMgr.Instance.s2c_callup_request(_curSelectCityId, saveValueItemGroup);
    }

    private void ReChangeValue(Slider_Item saveSliderItem)
    {
        // Stores this row's count, then recomputes the totals over every entry, so _changeValue
        // and the headroom always reflect the whole selection rather than just the last change.
        if (_saveValue.ContainsKey(saveSliderItem.ArmyID))
        {
            _saveValue[saveSliderItem.ArmyID] = saveSliderItem.CurSelectCount;
        }
        else
        {
            _saveValue.Add(saveSliderItem.ArmyID, saveSliderItem.CurSelectCount);
        }
        _changeValue = 0;
        _selTime = 0;
        foreach (var kvp in _saveValue)
        {
            _changeValue += kvp.Value;
            // Each type adds its "bulidtime" from the "fight_arms" table times its count;
            // int.Parse throws if that table value is not a whole number.
            _selTime += int.Parse(ConfigMgr.Instance.getValue(kvp.Key, "bulidtime", "fight_arms")) * kvp.Value;
        }
        // Headroom example: cap 100 with counts 5 and 4 chosen gives _changeValue 9, headroom 91,
        // and the label "9/100".
        _canSelectMaxValue = (_gMaxValue) - (_changeValue);
        var val = _gMaxValue;
        var maxShowstr = string.Format("{0}/{1}", _changeValue, val);
        _mBottomPart2.NumShow.text = maxShowstr;
        // Build time is scaled by 0.1 and rounded up: bulidtime 30 and 12 with counts 5 and 4 give
        // 150 + 48 = 198, then 19.8, shown as 20 through FormatTimeStr.
        _selTime = Mathf.CeilToInt((_selTime) * 0.1f);
        _mBottomPart2.MaxNumShow.text = UIUsefulTool.FormatTimeStr(_selTime);
    }

    private void OnInputChange(UISlider slider, UIInput input, Slider_Item sliderItem)
    {
        // Clamps a typed count twice: first so this type gains no more than the headroom over what
        // it already held, then to _tempMaxValue. Example: cap 100, type has 60 units, it holds 20
        // and others hold 50, so headroom is 30; typing 80 gives 80 - 20 = 60 > 30, so the count
        // becomes 20 + 30 = 50, under 60. The slider moves to 50/60 and ReChangeValue stores 50,
        // leaving headroom 0.
        _tempMaxValue = _gMaxValue;
        if (sliderItem.ArmyNum < _tempMaxValue)
        {
            _tempMaxValue = sliderItem.ArmyNum;
        }
        // An empty input keeps the previous count; any other text must parse as an int or
        // int.Parse throws.
        if (input.value != string.Empty)
        {
            sliderItem.CurSelectCount = int.Parse(input.value);
        }
        // A type with no stored entry yet is stored as 0 first, so it is clamped like any other.
        // Its count is then recorded by ReChangeValue below.
        if (!_saveValue.ContainsKey(sliderItem.ArmyID))
        {
            _saveValue.Add(sliderItem.ArmyID, 0);
        }
        if (_saveValue.ContainsKey(sliderItem.ArmyID))
        {
            if ((sliderItem.CurSelectCount - _saveValue[sliderItem.ArmyID]) > _canSelectMaxValue)
            {
                // With a stored 0 both branches give the same count, the headroom itself.
                if (_saveValue[sliderItem.ArmyID] == 0)
                {
                    sliderItem.CurSelectCount = _canSelectMaxValue;
                }
                else
                {
                    sliderItem.CurSelectCount = _saveValue[sliderItem.ArmyID] + _canSelectMaxValue;
                }
            }
            if (sliderItem.CurSelectCount > _tempMaxValue)
            {
                sliderItem.CurSelectCount = _tempMaxValue;
            }
        }
        // The clamped count is written back to the input and the slider so they agree; the slider
        // position is the count as a fraction of _tempMaxValue.
        sliderItem.m_Input.value = sliderItem.CurSelectCount.ToString();
        slider.value = sliderItem.CurSelectCount / (float)_tempMaxValue;
        ReChangeValue(sliderItem);
    }

    //选中可征招兵种，让其滑动条置为随便兵种数量的最大值   
    public void OnSliderChange(UISlider slider, UIInput input, Slider_Item sliderItem)
    {
        // Turns the slider position into a count using the same cap as OnInputChange: cap 60 at
        // position 0.5 gives 30, converted by ConvertFloatToInt. Only OnInputChange writes counts
        // into _saveValue, through ReChangeValue.
        _tempMaxValue = _gMaxValue;
        if (sliderItem.ArmyNum < _tempMaxValue)
        {
            _tempMaxValue = sliderItem.ArmyNum;
        }
        sliderItem.CurSelectCount = UIUsefulTool.ConvertFloatToInt((slider.value * _tempMaxValue));
       
        // The input text is rewritten unless the input is both empty and focused, so a field the
        // user has just cleared while typing is left empty.
        if (input.value != string.Empty || (!input.isSelected && input.value == string.Empty))
        {
            input.value = sliderItem.CurSelectCount.ToString();
        }
    }

    //征兵按钮点击
    private void CallupUiButtonOnclickFunc()
    {
        // Shows only the slider panel, then builds one slider row per reserve entry after clearing
        // old rows and earlier picks.
        _mAsBottomPart0.gameObject.SetActive(false);
        _mBottomPart1.gameObject.SetActive(false);
        _mBottomPart2.gameObject.SetActive(true);
        _mBottomPart3.Hide();

        // Old clones are destroyed before new ones are built, since _itemGameobGroup is the only
        // list used to tear them down. Earlier picks are cleared, so the headroom starts again
        // from the city cap.
        DestroyItem();
        _saveValue.Clear();
        _canSelectMaxValue = _gMaxValue;


        foreach (var ainfo in reserveServiceMgr.Instance.ReserveService_list)
        {
            // Each row goes into the part 2 grid with reset position and scale and is named
            // 1000000 minus its config id, so config id 2001 gives "997999"; list rows elsewhere
            // use the same naming.
            var clone = UnityEngineExtends.InstantiateObj(_xSliderItem.transform).transform;
            clone.transform.parent = _mBottomPart2.my_Grid.transform;
            clone.transform.localPosition = Vector3.zero;
            clone.transform.localScale = Vector3.one;
            clone.name = (1000000 - ainfo.config_id).ToString();
            SetIemtSliderInfo(clone.GetComponent<Slider_Item>(), ainfo);
            _itemGameobGroup.Add(clone);
            var saveSliderItem = clone.GetComponent<Slider_Item>();
            // The delegates bind by method name, so renaming OnSliderChange or OnInputChange
            // breaks them without a compile error; parameters 0 to 2 fill the slider, input and
            // item arguments in that order.
            var eventDelegate = new EventDelegate(this, "OnSliderChange");
            eventDelegate.parameters[0] = new EventDelegate.Parameter(saveSliderItem.m_Slider);
            eventDelegate.parameters[1] = new EventDelegate.Parameter(saveSliderItem.m_Input);
            eventDelegate.parameters[2] = new EventDelegate.Parameter(saveSliderItem);
            saveSliderItem.m_Slider.onChange.Add(eventDelegate);

            eventDelegate = new EventDelegate(this, "OnInputChange");
            eventDelegate.parameters[0] = new EventDelegate.Parameter(saveSliderItem.m_Slider);
            eventDelegate.parameters[1] = new EventDelegate.Parameter(saveSliderItem.m_Input);
            eventDelegate.parameters[2] = new EventDelegate.Parameter(saveSliderItem);
            saveSliderItem.m_Input.onChange.Add(eventDelegate);
        }
        // Asks the grid to lay out the newly added rows.
        _mBottomPart2.my_Grid.repositionNow = true;
    }

    #endregion

    #region  具体呈现方法函数

    private void SetIemtSliderInfo(Slider_Item sliderItem, army_num_info aInfo)
    {
        // ArmyNum takes all_count and later caps this row through _tempMaxValue, while the service
        // label shows normal_count.
        sliderItem.ArmyID = aInfo.config_id;
        sliderItem.ArmyNum = aInfo.all_count;
        sliderItem.Icon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(aInfo.config_id);
        sliderItem.ArmyTypeName.text = reserveServiceMgr.Instance.GetArmyTypeName(aInfo.config_id);
        sliderItem.transform.FindChild("InfoGroup/service").GetComponent<UILabel>().text = string.Format("{0}:{1:N0}", I18N.T("army_info_21"), aInfo.normal_count);

        getElement<UISprite>(sliderItem.transform, "IconGroup/Icon/Rank/grade").spriteName = FGetTableValue.Get_Arms_Icon(aInfo.config_id);
    }

    private void Top_ToggleChange()
    {
        //选中改变
        if (_topCity1.value)
        {
            // Picks the city of the first toggle that is on; a tab whose id is 0 leaves
            // _curSelectCityId unchanged. For a found city it requests its time queue, resets cap
            // and headroom, sets the bottom toggles from _bottomIndex and rebuilds the bottom
            // panel.
            if (_city1Id != 0)
            {
                _curSelectCityId = _city1Id;
            }
        }
        else if (_topCity2.value)
        {
            if (_city2Id != 0)
            {
                _curSelectCityId = _city2Id;
            }
        }
        else if (_topCity3.value)
        {
            if (_city3Id != 0)
            {
                _curSelectCityId = _city3Id;
            }
        }
        if (_curSelectCityId > 0)
        {
            NetMgr.Instance.UINetCastleMsg.Send_GetTimeQueue_Request(_curSelectCityId);
            var cInfo = DataMgr.Instance.GetCastleInfoByGuid(_curSelectCityId);
            if (cInfo != null)
            {
                _gMaxValue = cInfo.ReserveServiceData.MaxValueByCity;
                _canSelectMaxValue = _gMaxValue;
                // Only 0 and 1 are handled; fillContent already limits _bottomIndex to these
                // values.
                switch (_bottomIndex)
                {
                    case 0:
                        _bottomActiveService.value = true;
                        _bottomReserveService.value = false;
                        break;
                    case 1:
                        _bottomActiveService.value = false;
                        _bottomReserveService.value = true;
                        break;
                }
                _mAsBottomPart0.gameObject.SetActive(false);
                cInfo.SetCastleFace(_citySprite);
                _cityName.text = cInfo.Name;
                _cityNameStr = cInfo.Name;
                Bottom_ToggleChange();
            }
            // Runs even when the castle lookup fails; SetmainUiInfoShow then returns without
            // changes.
            SetmainUiInfoShow();
        }
    }

    private void SetCallUp_NoCall_ItemShow(reserveService_Item item, army_num_info ainfo)
    {
        // Row for a reserve type not being called up: shows its all_count and hides the call-up
        // text and fire button.
        item.Icon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(ainfo.config_id);
        item.ForceTypeName.text = reserveServiceMgr.Instance.GetArmyTypeName(ainfo.config_id);
        item.Line1.SetActive(false);
        item.Line2.SetActive(true);
        item.Line2.transform.FindChild("Btn_fire").gameObject.SetActive(false);
        item.reserveServiceShow.gameObject.SetActive(false);
        item.DefTypeTitle.text = I18N.T("army_info_21");
        item.CountLable.text = string.Format("{0}:{1:N0}", I18N.T("army_info_21"), ainfo.all_count);
        getElement<UISprite>(item.transform, "IconGroup/Icon/Rank/grade").spriteName = FGetTableValue.Get_Arms_Icon(ainfo.config_id);
    }

    private void SetCallUp_ItemShow(reserveService_Item item, army_num_info ainfo, int armycount = 0)
    {
        // Row for a type being called up: the count label shows armycount, 0 unless the caller
        // passes the reserve count, and the call-up text formats "army_info_26" with the call-up
        // count and the type name.
        item.Icon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(ainfo.config_id);
        item.ForceTypeName.text = reserveServiceMgr.Instance.GetArmyTypeName(ainfo.config_id);
        item.Line1.SetActive(false);
        item.Line2.SetActive(true);
        item.Line2.transform.FindChild("Btn_fire").gameObject.SetActive(false);
        item.reserveServiceShow.gameObject.SetActive(true);
        item.DefTypeTitle.text = I18N.T("army_info_21");
        item.CountLable.text = string.Format("{0}:{1:N0}", I18N.T("army_info_21"), armycount);
        var armyname = reserveServiceMgr.Instance.GetArmyTypeName(ainfo.config_id);
        var count = ainfo.all_count;
        var showstr = string.Format(I18N.T("army_info_26"), count, armyname);
        item.reserveServiceShow.text = showstr;
        getElement<UISprite>(item.transform, "IconGroup/Icon/Rank/grade").spriteName = FGetTableValue.Get_Arms_Icon(ainfo.config_id);
    }

    private void Set_reserveService_Item_Show(reserveService_Item item, army_num_info ainfo, uint partType)
    {
        // Fills a list row in one of three layouts: 0 for active army rows, 1 for trap rows and 2
        // for reserve rows, as the callers pass them. All show normal_count; only layout 2 hides
        // the fire button, and layout 1 formats its count without a colon. Other values only log
        // an error and leave the row partly filled.
        item.Icon.spriteName = reserveServiceMgr.Instance.GetArmyIconRes(ainfo.config_id);
        item.ForceTypeName.text = reserveServiceMgr.Instance.GetArmyTypeName(ainfo.config_id);
        item.Info = ainfo;
        item.cityID = _curSelectCityId;
        switch (partType)
        {
            case 0:
                item.Line1.SetActive(false);
                item.Line2.SetActive(true);
                item.reserveServiceShow.text = I18N.T(ConfigMgr.Instance.getValue(ainfo.config_id, "description_key", "fight_arms"));
                item.DefTypeTitle.text = I18N.T("army_info_20");
                item.CountLable.text = string.Format("{0}:{1:N0}", I18N.T("army_info_28"), ainfo.normal_count);
                getElement<UISprite>(item.transform, "IconGroup/Icon/Rank/grade").spriteName = FGetTableValue.Get_Arms_Icon(ainfo.config_id);
                break;
            case 1:
                item.Line1.SetActive(false);
                item.Line2.SetActive(true);
                item.reserveServiceShow.text = I18N.T(ConfigMgr.Instance.getValue(ainfo.config_id, "description_key", "fight_arms"));
                item.DefTypeTitle.text = I18N.T("army_info_20");
                item.CountLable.text = string.Format("{0}{1:N0}", I18N.T("hero_name_3"), ainfo.normal_count);
                getElement<UISprite>(item.transform, "IconGroup/Icon/Rank/grade").spriteName = FGetTableValue.Get_Arms_Icon(ainfo.config_id);
                break;
            case 2:
                item.Line1.SetActive(false);
                item.Line2.SetActive(true);
                item.Line2.transform.FindChild("Btn_fire").gameObject.SetActive(false);
                item.reserveServiceShow.text = I18N.T(ConfigMgr.Instance.getValue(ainfo.config_id, "description_key", "fight_arms"));
                item.DefTypeTitle.text = I18N.T("army_info_21");
                item.CountLable.text = string.Format("{0}:{1:N0}", I18N.T("army_info_21"), ainfo.normal_count);
                getElement<UISprite>(item.transform, "IconGroup/Icon/Rank/grade").spriteName = FGetTableValue.Get_Arms_Icon(ainfo.config_id);
                break;
            default:
                Log.E("界面类型错误！PartType=", partType);
                break;
        }
    }

    private void DestroyItem()
    {
        // Destroys every tracked clone and empties the list so each rebuild starts from an empty
        // set.
        if (_itemGameobGroup.Count > 0)
        {
            foreach (var go in _itemGameobGroup)
            {
                go.DestroyObj();
            }
        }
        _itemGameobGroup.Clear();
    }

    private void Bottom_ToggleChange()
    {
        // Rebuilds the bottom area for whichever bottom toggle is on: the active tab lists army
        // and trap units of the selected castle, the reserve tab shows either the progress view or
        // the reserve list. Both branches destroy old clones first.
        if (_bottomActiveService.value)
        {
            DestroyItem();
            _mAsBottomPart0.gameObject.SetActive(true);
            _mBottomPart1.gameObject.SetActive(false);
            _mBottomPart2.gameObject.SetActive(false);
            _mBottomPart3.Hide();
            UIMgr.Instance.Close(EUIPage.UI_Empty);
            var cInfo = DataMgr.Instance.GetCastleInfoByGuid(_curSelectCityId);
            if (cInfo == null)
            {
                return;
            }
            // cnt counts army rows only; allNum sums all_count of every army and trap entry,
            // including those skipped for having no normal units, and is passed to
            // whetherOpenSpacePage.
            var cnt = 0;
            var myCountArmyNum = 0;
            var myCountTrapNum = 0;
            var allNum = 0;

            foreach (var ainfo in cInfo.ReserveServiceData.CastleArmyInfoDic.army_InfoGroup)
            {
                allNum += ainfo.all_count;
                // Entries with a normal_count of 0 or less get no row and add nothing to the
                // totals shown.
                if (ainfo.normal_count <= 0)
                {
                    continue;
                }
                cnt++;
                myCountArmyNum += ainfo.normal_count;
                var clone = _xReserveServiceItem.InstantiateObj().transform;
                clone.transform.parent = _mCityArmyGrid.transform;
                clone.transform.localPosition = Vector3.zero;
                clone.transform.localScale = Vector3.one;

                clone.name = (1000000 - ainfo.config_id).ToString();
                var item = clone.GetComponent<reserveService_Item>();
                item.ArmId = ainfo.config_id;
                // Type 1 marks army rows, and type 2 marks trap rows below.
                item.Type = 1;
                Set_reserveService_Item_Show(item, ainfo, 0);
                _itemGameobGroup.Add(clone);
            }

            foreach (var ainfo in cInfo.ReserveServiceData.CastleArmyInfoDic.trap_InfoGroup)
            {
                allNum += ainfo.all_count;
                if (ainfo.normal_count <= 0)
                {
                    continue;
                }
                myCountTrapNum += ainfo.normal_count;
                var clone = _xReserveServiceItem.InstantiateObj().transform;
                clone.transform.parent = _mCityTrapGrid.transform;
                clone.transform.localPosition = Vector3.zero;
                clone.transform.localScale = Vector3.one;

                clone.name = (1000000 - ainfo.config_id).ToString();
                var item = clone.GetComponent<reserveService_Item>();
                item.ArmId = ainfo.config_id;
                item.Type = 2;
                Set_reserveService_Item_Show(item, ainfo, 1);
                _itemGameobGroup.Add(clone);
            }
            DataMgr.Instance.whetherOpenSpacePage(allNum, "army_info", true, -250f);
            _mCityArmyGrid.repositionNow = true;
            _mCityTrapGrid.repositionNow = true;
            // Places the trap block under the army rows at 150 per row plus 9: with 3 army rows it
            // sits at y = -459.
            _mCityTrapTrans.localPosition = new Vector3(0, -(9 + (150 * cnt)), 0);
            _mCityArmyLbl.text = string.Format("{0}:{1:N0}", I18N.T("army_info_29"), myCountArmyNum);
            // Trap line shows the normal trap total over the castle's TrapMaxNum.
            _mCityTrapLbl.text = string.Format("{0}:{1:N0}/{2:N0}", I18N.T("building_info_trap_limit"), myCountTrapNum, DataMgr.Instance.GetCastleInfoByGuid(_curSelectCityId).TrapMaxNum);
        }
        else if (_bottomReserveService.value)
        {
            UIMgr.Instance.Close(EUIPage.UI_Empty);
            DestroyItem();
            // A city with a true entry in IsCalluping_State_Group gets the progress view; a
            // missing key counts as not calling up.
            if (reserveServiceMgr.Instance.IsCalluping_State_Group.ContainsKey(_curSelectCityId) &&
                reserveServiceMgr.Instance.IsCalluping_State_Group[_curSelectCityId])
            {
                ShowCallUpStateUi();
            }
            else
            {
                _mAsBottomPart0.gameObject.SetActive(false);
                _mBottomPart1.gameObject.SetActive(true);
                _mBottomPart2.gameObject.SetActive(false);
                _mBottomPart3.Hide();
                DataMgr.Instance.whetherOpenSpacePage(reserveServiceMgr.Instance.ReserveService_list.Count, "army_info_2", true, -250f);
                if (reserveServiceMgr.Instance.ReserveService_list.Count > 0)
                {
                    foreach (var ainfo in reserveServiceMgr.Instance.ReserveService_list)
                    {
                        var clone = UnityEngineExtends.InstantiateObj(_xReserveServiceItem).transform;
                        clone.transform.parent = _mBottomPart1.my_Grid.transform;
                        clone.transform.localPosition = Vector3.zero;
                        clone.transform.localScale = Vector3.one;
                        clone.name = (1000000 - ainfo.config_id).ToString();
                        Set_reserveService_Item_Show(clone.GetComponent<reserveService_Item>(), ainfo, 2);
                        _itemGameobGroup.Add(clone);
                    }
                    _mBottomPart1.my_Grid.repositionNow = true;

                    // The call-up button is enabled only when the reserve list is not empty and
                    // the city cap is above 0.
                    if (_gMaxValue > 0)
                    {
                        _mBottomPart1.callupUIButton.GetComponent<UIButton>().isEnabled = true;
                    }
                    else
                    {
                        _mBottomPart1.callupUIButton.GetComponent<UIButton>().isEnabled = false;
                    }
                }
                else
                {
                    _mBottomPart1.callupUIButton.GetComponent<UIButton>().isEnabled = false;
                }
            }
        }
        else
        {
            LogUtil.Debug("unbelievable");
        }
    }

    private void ShowCallUpStateUi()
    {
        // Shows the progress view: queues the time-bar creation, then lists the types being called
        // up followed by reserve types that are not; clearing earlier clones is left to the
        // caller, as Bottom_ToggleChange does with DestroyItem.
        _mAsBottomPart0.gameObject.SetActive(false);
        _mBottomPart1.gameObject.SetActive(false);
        _mBottomPart2.gameObject.SetActive(false);
        _mBottomPart3.Show();

        // The lambda reads _curSelectCityId when it runs, not when it is queued, so it uses
        // whichever city is selected then; if no time bar is found it only logs.
        GameMgr.Instance.Enqueue(() =>
        {
            var timebase = DataMgr.Instance.GetCityTimeBarInfo(_curSelectCityId, TimeQueueType.Recruit_Army, 43212);
            if (timebase != null)
            {
                _mBottomPart3._mProGress.CreatTimeBar(407, timebase);
            }
            else
            {
                Log.ETag("reserveServiceMgr", "No Find This BarInfo!,cityId:{0}", _curSelectCityId);
            }
        }, 3);

        var cInfo = DataMgr.Instance.GetCastleInfoByGuid(_curSelectCityId);
        if (cInfo == null)
        {
            return;
        }
        _mBottomPart3.ShowCallUpInfo(_cityNameStr, cInfo.ReserveServiceData.CallUpIngGroup);
        // Keys call-up entries by config id so the later loop can skip them; Dictionary.Add throws
        // if a config id appears twice in CallUpIngGroup.
        var callupItemGroup = new Dictionary<int, army_num_info>();
        callupItemGroup.Clear();
        foreach (var ainfo in cInfo.ReserveServiceData.CallUpIngGroup)
        {
            callupItemGroup.Add(ainfo.config_id, ainfo);
            var clone = UnityEngineExtends.InstantiateObj(_xReserveServiceItem).transform;
            clone.transform.parent = _mBottomPart3._myGrid.transform;
            clone.transform.localPosition = Vector3.zero;
            clone.transform.localScale = Vector3.one;
            // Each row is filled first with armycount 0, then filled again with the reserve
            // all_count when that type is in the reserve list.
            SetCallUp_ItemShow(clone.GetComponent<reserveService_Item>(), ainfo);
            foreach (var item in reserveServiceMgr.Instance.ReserveService_list)
            {
                if (ainfo.config_id == item.config_id)
                {
                    SetCallUp_ItemShow(clone.GetComponent<reserveService_Item>(), ainfo, item.all_count);
                }
            }
            _itemGameobGroup.Add(clone);
        }

        // Reserve types with no call-up entry get a plain row.
        foreach (var ainfo in reserveServiceMgr.Instance.ReserveService_list)
        {
            if (!callupItemGroup.ContainsKey(ainfo.config_id))
            {
                var clone = UnityEngineExtends.InstantiateObj(_xReserveServiceItem).transform;
                clone.transform.parent = _mBottomPart3._myGrid.transform;
                clone.transform.localPosition = Vector3.zero;
                clone.transform.localScale = Vector3.one;
                clone.name = (1000000 - ainfo.config_id).ToString();
                SetCallUp_NoCall_ItemShow(clone.GetComponent<reserveService_Item>(), ainfo);
                _itemGameobGroup.Add(clone);
            }
        }
        _mBottomPart3._myGrid.repositionNow = true;
    }

    //点击提示图片
    private void TipShowColliderFunc(Transform ob)
    {
        // Tip colliders are matched by object name, so renaming them makes clicks do nothing. A
        // nonzero city id means that castle exists, so the notice names it from CastlesInfo; an id
        // of 0 shows the requirement message for that slot.
        if (ob.name == "TipsCollider02")
        {
            if (_city2Id != 0)
            {
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_58"), DataMgr.Instance.CastlesInfo[1].Name), false);
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("City_Manage_Require_15"), false);
            }
        }
        else if (ob.name == "TipsCollider03")
        {
            if (_city3Id != 0)
            {
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_58"), DataMgr.Instance.CastlesInfo[2].Name), false);
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("City_Manage_Require_21"), false);
            }
        }
    }

    private void MainUiTableShow()
    {
        // Sets tab ids and names for 1 to 3 castles. Tab 1 is always left clickable; tabs 2 and 3
        // are clickable only for a castle that exists and is not Dead, with the tip collider
        // enabled otherwise. An empty list changes nothing, and more than three only logs an
        // error.
        if (DataMgr.Instance.CastlesInfo.Count > 0)
        {
            if (DataMgr.Instance.CastlesInfo.Count == 1)
            {
                _city1Id = DataMgr.Instance.CastlesInfo[0].GUID;
                _topCity1Name.text = DataMgr.Instance.CastlesInfo[0].Name;
                _topCity1NameEnable.text = DataMgr.Instance.CastlesInfo[0].Name;
                _topCity2.collider.enabled = false;
                _tipShowCollider2.collider.enabled = true;

                _topCity3.collider.enabled = false;
                _tipShowCollider3.collider.enabled = true;
            }
            else if (DataMgr.Instance.CastlesInfo.Count == 2)
            {
                _city1Id = DataMgr.Instance.CastlesInfo[0].GUID;
                _city2Id = DataMgr.Instance.CastlesInfo[1].GUID;
                _topCity1Name.text = DataMgr.Instance.CastlesInfo[0].Name;
                _topCity1NameEnable.text = DataMgr.Instance.CastlesInfo[0].Name;
                _topCity2Name.text = DataMgr.Instance.CastlesInfo[1].Name;
                _topCity2NameEnable.text = DataMgr.Instance.CastlesInfo[1].Name;

                _topCity2.collider.enabled = (DataMgr.Instance.CastlesInfo[1].State != CastleState.Dead);
                _tipShowCollider2.collider.enabled = (DataMgr.Instance.CastlesInfo[1].State == CastleState.Dead);
                _topCity3.collider.enabled = false;
                _tipShowCollider3.collider.enabled = true;
            }
            else if (DataMgr.Instance.CastlesInfo.Count == 3)
            {
                _city1Id = DataMgr.Instance.CastlesInfo[0].GUID;
                _city2Id = DataMgr.Instance.CastlesInfo[1].GUID;
                _city3Id = DataMgr.Instance.CastlesInfo[2].GUID;
                _topCity1Name.text = DataMgr.Instance.CastlesInfo[0].Name;
                _topCity1NameEnable.text = DataMgr.Instance.CastlesInfo[0].Name;
                _topCity2Name.text = DataMgr.Instance.CastlesInfo[1].Name;
                _topCity2NameEnable.text = DataMgr.Instance.CastlesInfo[1].Name;
                _topCity3Name.text = DataMgr.Instance.CastlesInfo[2].Name;
                _topCity3NameEnable.text = DataMgr.Instance.CastlesInfo[2].Name;
                _topCity2.collider.enabled = (DataMgr.Instance.CastlesInfo[1].State != CastleState.Dead);
                _tipShowCollider2.collider.enabled = (DataMgr.Instance.CastlesInfo[1].State == CastleState.Dead);
                _topCity3.collider.enabled = (DataMgr.Instance.CastlesInfo[2].State != CastleState.Dead);
                _tipShowCollider3.collider.enabled = (DataMgr.Instance.CastlesInfo[2].State == CastleState.Dead);
            }
            else
            {
                Debug.LogError("城池超出显示上限！" + DataMgr.Instance.CastlesInfo.Count);
            }
        }
    }

    private void Btn_CloseUIPanel()
    {
        // Closes the panel, calls CloseSpacePage and clears the IsTraingComeIn flag if it is set.
        Close();
        DataMgr.Instance.CloseSpacePage();
        if (reserveServiceMgr.Instance.IsTraingComeIn)
        {
            reserveServiceMgr.Instance.IsTraingComeIn = false;
        }
    }

    #endregion
}
