/*
 * Shows a page for hiring troops of one army type from a barbarian camp and sends the hire
 * request. Open loads the UI asset; fillContent then reads the argument data into _mInfo, wires
 * the widgets and works out the march time. It also has EmployBarianMgr build the resource needs,
 * adds one resource row per need and fills the header, bars and hire limit. The slider and the
 * number input update each other through _maxCount and _curSelectCount, and _tip decides whether
 * the hire button may be enabled. Hiring checks the manager's resource flags and sends the
 * request; the EmployRequestCollBack event then closes the page on code 0 or lets the player
 * retry.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public class UIEmploybarbarian : UIBase
{
    #region Fields

    private UILabel _topUiTitle;
    private Transform _topBackButton;
    private UISprite _topIcon;
    private UILabel _topLv;
    private UILabel _topArmyType;
    private UIProgressBar _canNum;
    private UIProgressBar _maxNum;
    private UILabel _canNumLable;
    private UILabel _maxNumLable;
    private UIGrid _gNeedItemParent;
    private UISlider _numSlider;
    private UISprite _thumb;
    private UIInput _numInput;
    private GameObject _gNeedItem;
    private GNeedItem _mGNeedItem;
    private UIButton _hireButton;
    private UILabel _lblTip;
    private UILabel _topTile;
    private UILabel _bottomTile;
    /// <summary>
    /// Highest count the player may pick: the smaller of left_hire and City_LeftCAP, further capped
    /// by the castle's MaxMarchCount; set in UiProgressBarInfo.
    /// </summary>
    private long _maxCount;
    /// <summary>
    /// Count chosen through the slider or input; it becomes ACount in the hire request.
    /// </summary>
    private int _curSelectCount;
    private UILabel _hireNum;
    private UILabel _hireLable;
    private Mter_MZu_DetialInfo _mInfo;
    private long _tempMaxValue;
    /// <summary>
    /// Every resource row cloned in CreatNeedResItem is added here; this class never removes
    /// entries.
    /// </summary>
    private readonly List<GNeedItem> _gNeedItemGroup = new List<GNeedItem>();
    /// <summary>
    /// Blocking message; while it is non-empty SetEnableBtnAndTip disables the hire button and
    /// shows it.
    /// </summary>
    private string _tip = string.Empty;

    #endregion

    #region Methods

    /// <summary>
    /// Finds widgets by hierarchy path, builds the template resource row and hooks the events. It
    /// must run after _mInfo is set, because the march time below reads _mInfo.Ainfo.AID.
    /// </summary>
    void InitPage()
    {
        _hireNum = getElement<UILabel>("Mid/NumSlider/Title");
        _hireLable = getElement<UILabel>("Mid/btn_Employ/Label");
        _hireNum.text = I18N.T("barbarian_13");
        _hireLable.text = I18N.T("btn_world_15");
        _topUiTitle = getElement<UILabel>("TopBg/Label");
        _topBackButton = getChild("Btn_Return");
        _topIcon = getElement<UISprite>("Upper/spr_GPic");
        _topLv = getElement<UILabel>("Upper/lbl_GLv");
        _topArmyType = getElement<UILabel>("Upper/lbl_GName");
        _canNum = getElement<UIProgressBar>("Upper/CanNumProBar");
        _maxNum = getElement<UIProgressBar>("Upper/MaxNumProBar");
        _canNumLable = getElement<UILabel>("Upper/CanNumProBar/lbl_InfoNum");
        _maxNumLable = getElement<UILabel>("Upper/MaxNumProBar/lbl_InfoNum");
        _topTile = getElement<UILabel>("Upper/toptile");
        _bottomTile = getElement<UILabel>("Upper/bottomtile");

        _gNeedItemParent =
            getElement<UIGrid>("Mid/ScrollView/GNeedGrid");

        _numSlider = getElement<UISlider>("Mid/NumSlider");
        _thumb = getElement<UISprite>("Mid/NumSlider/Thumb");
        _numInput = getElement<UIInput>("Mid/NumSlider/Input");

        _hireButton = getElement<UIButton>("Mid/btn_Employ");

        _lblTip = getElement<UILabel>("Mid/Tip");


        // The template row gets its GNeedItem component and child references here;
        // CreatNeedResItem clones this transform and reads the component back with GetComponent.
        _gNeedItem = getChild("GNeedItem").gameObject;
        _mGNeedItem = _gNeedItem.gameObject.AddComponent<GNeedItem>();
        _mGNeedItem.ICcon = _gNeedItem.transform.FindChild("spr_GPic").GetComponent<UISprite>();
        _mGNeedItem.Title = _gNeedItem.transform.FindChild("lbl_Title").GetComponent<UILabel>();
        _mGNeedItem.lbl_Content = _gNeedItem.transform.FindChild("lbl_Content").GetComponent<UILabel>();
        _mGNeedItem.getButton = _gNeedItem.transform.FindChild("GetButton").GetComponent<UIButton>();
        _mGNeedItem.getButtonLbl = _gNeedItem.transform.FindChild("GetButton/Label").GetComponent<UILabel>();
        _mGNeedItem.spr_GOk = _gNeedItem.transform.FindChild("spr_GOk").GetComponent<UISprite>();


        UIEventListener.Get(_topBackButton).onClick = Top_BackButtonFunc;

        // The slider handler writes the input and the input handler writes the slider, so the two
        // stay showing the same count.
        _numSlider.onChange.Add(new EventDelegate(OnSliderChange));
        _numInput.onChange.Add(new EventDelegate(OnInputChange));

        SetButtonClickEvent(_hireButton, HireButtonFunc);


        var btn = getElement<UILabel>("Mid/btn_Employ/time");

        var spos = DataMgr.CurCastleInfo;

        var two_guid = 0;

        var speedList = new List<int>();
        speedList.Add(_mInfo.Ainfo.AID);

        // March time for this army type, with march type hire_tribe_back, from CSPointInfo.GridPos
        // to the current castle position; it is shown in the hire button's time label.
        var time =
            March_Time_Compute.Get_March_Speed_Time(two_guid, speedList,
                march_Type.hire_tribe_back, DataMgr.Instance.CSPointInfo.GridPos, spos.Pos);


        btn.text = UIUsefulTool.FormatTimeStr(time);
    }

    /// <summary>
    /// The platform return action behaves exactly like the top back button.
    /// </summary>
    public override void ClickReturnBack()
    {
        Top_BackButtonFunc();
    }

    protected override void afterFillContent()
    {
        GuideConstants.Start("2901", 92901);
    }

    void Top_BackButtonFunc()
    {
        UIMgr.Instance.Close(EUIPage.UI_Employbarbarian);
    }

    #endregion


    /// <summary>
    /// Loads the "EmploybarbarianUI" asset from the "ui.ab" bundle and passes it to onLoadRes.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "EmploybarbarianUI");
    }

    /// <summary>
    /// Paired with removeEventListener; both must use the same handler so a closed page gets no
    /// hire callbacks.
    /// </summary>
    protected override void addEventListener()
    {
        EventSysteam.EmployRequestCollBack += EmployRequestCollBackFunc;
    }

    /// <summary>
    /// Order matters: _mInfo is needed by InitPage, and the manager must fill NeedResNum before
    /// CreatNeedResItem reads it. UiProgressBarInfo runs late so the widgets exist when it sets
    /// _maxCount and the input value.
    /// </summary>
    protected override void fillContent()
    {
        _mInfo = GetArgData<Mter_MZu_DetialInfo>();
        InitPage();
        EmployBarianMgr.Instance.CreatResItmeByArmyID(_mInfo.Ainfo.AID);
        CreatNeedResItem(_mInfo.Ainfo.AID);
        SetBaseInfo();

        UiProgressBarInfo();
        SetBarTitle();
    }

    private void SetBarTitle()
    {
        _topTile.text = I18N.T("barbarian_9");
        _bottomTile.text = I18N.T("barbarian_10");
    }

    protected override void removeEventListener()
    {
        EventSysteam.EmployRequestCollBack -= EmployRequestCollBackFunc;
    }

    /// <summary>
    /// Clones one row under the grid for each resource the manager lists for this army. A missing
    /// key or an empty list adds no rows.
    /// </summary>
    private void CreatNeedResItem(int armyId)
    {
        if (EmployBarianMgr.Instance.NeedResNum.ContainsKey(armyId) &&
            EmployBarianMgr.Instance.NeedResNum[armyId].Count > 0)
        {
            Transform t;
            foreach (var item in EmployBarianMgr.Instance.NeedResNum[armyId])
            {
                // Position and scale are reset after re-parenting so each clone sits at the grid's
                // origin at normal size.
                t = UnityEngineExtends.InstantiateObj(_mGNeedItem.transform);
                t.parent = _gNeedItemParent.gameObject.transform;
                t.localPosition = Vector3.zero;
                t.localScale = Vector3.one;
                var mitem = t.GetComponent<GNeedItem>();

                // Each known resource type gets a fixed typeID from 1 to 5 and the current
                // castle's amount of that resource. A key outside these five still gets
                // AddButtonEvent but no typeID or amount.
                if (item.Key == EmployBarianMgr.NeedResyType.food)
                {
                    mitem.typeID = 1;
                    mitem.my_HaveCount =
                        DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_food.CurrentNum;
                    mitem.SetInfo(EmployBarianMgr.NeedResyType.food);
                }
                if (item.Key == EmployBarianMgr.NeedResyType.wood)
                {
                    mitem.typeID = 2;
                    mitem.my_HaveCount =
                        DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_wood.CurrentNum;
                    mitem.SetInfo(EmployBarianMgr.NeedResyType.wood);
                }
                if (item.Key == EmployBarianMgr.NeedResyType.stone)
                {
                    mitem.typeID = 3;
                    mitem.my_HaveCount =
                        DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_stone.CurrentNum;
                    mitem.SetInfo(EmployBarianMgr.NeedResyType.stone);
                }
                if (item.Key == EmployBarianMgr.NeedResyType.iron)
                {
                    mitem.typeID = 4;
                    mitem.my_HaveCount =
                        DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_iron.CurrentNum;
                    mitem.SetInfo(EmployBarianMgr.NeedResyType.iron);
                }
                if (item.Key == EmployBarianMgr.NeedResyType.sliver)
                {
                    mitem.typeID = 5;
                    mitem.my_HaveCount =
                        DataMgr.Instance.GetCastleInfoByGuid(DataMgr.CCastleGuid).Res_sliver.CurrentNum;
                    mitem.SetInfo(EmployBarianMgr.NeedResyType.sliver);
                }
                mitem.AddButtonEvent();
                _gNeedItemGroup.Add(mitem);
            }
        }
    }

    /// <summary>
    /// Fills the header from the "fight_arms" config row for the army id: its icon, its name key
    /// and its description key.
    /// </summary>
    private void SetBaseInfo()
    {
        _topUiTitle.text = I18N.T("barbarian_8");
        var tArmytyple = ConfigMgr.Instance.getLine(_mInfo.Ainfo.AID.ToString(), "fight_arms"); //获取兵种基础信息；
        _topIcon.spriteName = tArmytyple["icon"];

        getElement<UISprite>("Upper/spr_GPic/Rank/grade").spriteName = FGetTableValue.Get_Arms_Icon(_mInfo.Ainfo.AID);

        var tName = tArmytyple["key_name"]; //兵种名字；
        _topArmyType.text = I18N.T(tName);
        var tDetByn = getElement<Transform>("Upper/Btn_details");
        var tips = I18N.T(tArmytyple["description_key"]);
        Vector2 tipsPostion;
        // The press handler passes the press state on, so the description shows while the button
        // is held. It is placed 25 right and 10 up in screen space from the button.
        UIEventListener.Get(tDetByn).onPress = (go, state) =>
        {
            tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            tipsPostion.x += 25;
            tipsPostion.y += 10;
            UIMgr.Instance.ExplainTips(tips, state, tipsPostion, TipDirection.Lt2Rb, isLocal: true);
        };
        _topLv.gameObject.SetActive(false);
    }

    /// <summary>
    /// A non-empty tip replaces _tip; an empty argument leaves _tip unchanged.
    /// </summary>
    void SetTip(string tip)
    {
        if (!string.IsNullOrEmpty(tip))
            _tip = tip;
        else if (string.IsNullOrEmpty(_tip))
            _tip = string.Empty;
    }

    //更新UI进度条和标签信息
    void UiProgressBarInfo()
    {
        var castleInfo = DataMgr.CurCastleInfo;
        int armyid = _mInfo.Ainfo.AID;

        int armyLv = int.Parse(ConfigMgr.Instance.getValue(armyid, "lv", "fight_arms"));

        // Only the first failing check sets a tip: no hires left, then no city capacity, then a
        // player level below the camp's "lv_require".
        if (EmployBarianMgr.Instance.left_hire == 0)
        {
            SetTip(I18N.T("barbarian_tips_01"));
        }
        else if (EmployBarianMgr.Instance.City_LeftCAP == 0)
        {
            SetTip(I18N.T("barbarian_tips_02"));
        }
        else
        {
            int needLv = int.Parse(ConfigMgr.Instance.getValue(_mInfo.id, "lv_require", "map_barbarian_camp")); //需求等级
            if (DataMgr.Instance.UserData.Level < needLv)
            {
                SetTip(string.Format(I18N.T("barbarian_tips_03"), needLv, armyLv));
            }
        }
        SetEnableBtnAndTip();


        // Formats counts as "left/total" with group separators, for example 1200 and 5000 become
        // "1,200/5,000" under a culture that uses commas.
        _canNumLable.text = string.Format("{0:N0}{1}{2:N0}", EmployBarianMgr.Instance.left_hire, "/",
            EmployBarianMgr.Instance.hire_count);
        _maxNumLable.text = string.Format("{0:N0}{1}{2:N0}", EmployBarianMgr.Instance.City_LeftCAP, "/",
            EmployBarianMgr.Instance.City_MaxCAP);

        var tCurLeftHire = (float)EmployBarianMgr.Instance.left_hire;
        var tCurLeftCap = (float)EmployBarianMgr.Instance.City_LeftCAP;

        // Float division gives the bar fill; for example 1200 of 5000 left fills 0.24.
        _canNum.value = tCurLeftHire / EmployBarianMgr.Instance.hire_count;
        _maxNum.value = tCurLeftCap / EmployBarianMgr.Instance.City_MaxCAP;

        // Example: left_hire 1200, City_LeftCAP 800 and MaxMarchCount 500 give _maxCount 500.
        if (EmployBarianMgr.Instance.left_hire < EmployBarianMgr.Instance.City_LeftCAP)
            _maxCount = EmployBarianMgr.Instance.left_hire;
        else
            _maxCount = EmployBarianMgr.Instance.City_LeftCAP;
        if (castleInfo != null)
            _maxCount = _maxCount <= castleInfo.MaxMarchCount ? _maxCount : castleInfo.MaxMarchCount;

        // When nothing can be hired or the level is too low, the slider, thumb, input and button
        // stop taking clicks through their colliders. This is separate from the button's isEnabled
        // state.
        bool _isAvail = _maxCount > 0;

        int needLv1 = int.Parse(ConfigMgr.Instance.getValue(_mInfo.id, "lv_require", "map_barbarian_camp")); //需求等级
        if (DataMgr.Instance.UserData.Level < needLv1)
            _isAvail = false;

        _numSlider.gameObject.collider.enabled = _isAvail;
        _thumb.gameObject.collider.enabled = _isAvail;
        _numInput.gameObject.collider.enabled = _isAvail;
        _hireButton.collider.enabled = _isAvail;
        // The input starts at the largest allowed count.
        _numInput.value = _maxCount.ToString();
    }

    void OnSliderChange()
    {
        var mSlider = _numSlider;
        var mInput = _numInput;
        _tempMaxValue = _maxCount;

        // Slider position times the limit gives the count; for example 0.5 with _maxCount 500
        // gives 250.
        _curSelectCount = UIUsefulTool.ConvertFloatToInt(mSlider.value * _tempMaxValue);


        // The input is skipped only while it is empty and selected, so clearing the field to type
        // a new number is not overwritten.
        if (mInput.value != string.Empty || (!mInput.isSelected && mInput.value == string.Empty))
        {
            mInput.value = _curSelectCount.ToString();
            EventSysteam.Raise_Rechange_EmploySelectValue(_curSelectCount);
        }
    }

    /// <summary>
    /// Parses the typed count and moves the slider to match; for example 250 with _maxCount 500
    /// sets the slider to 0.5. When _maxCount is 0, both the slider and the count reset to 0.
    /// </summary>
    void OnInputChange()
    {
        var mSlider = _numSlider;

        var mInput = _numInput;

        _tempMaxValue = _maxCount;

        if (mInput.value != string.Empty)
        {
            _curSelectCount = int.Parse(mInput.value);
            if (_tempMaxValue > 0)
            {
                mSlider.value = (float)_curSelectCount / _tempMaxValue;
            }
            else
            {
                mSlider.value = 0f;
                _curSelectCount = 0;
            }
            mInput.value = _curSelectCount.ToString();
            if (mInput.value != "0")
                SetTip(string.Empty);

            SetEnableBtnAndTip();
        }
        // This runs after SetEnableBtnAndTip, so the button's final isEnabled here depends only on
        // whether _curSelectCount is above zero.
        _hireButton.isEnabled = _curSelectCount > 0;
    }

    /// <summary>
    /// An empty _tip enables the button and clears the label. Otherwise the button is disabled and
    /// the tip is shown in dark red through NGUI colour markup, with the label's own colour set to
    /// white so the markup colour shows as given.
    /// </summary>
    void SetEnableBtnAndTip()
    {
        if (string.IsNullOrEmpty(_tip))
        {
            _hireButton.isEnabled = true;
            _lblTip.text = string.Empty;
        }
        else
        {
            _hireButton.isEnabled = false;
            _lblTip.color = Color.white;
            _lblTip.text = string.Format("[{0}]{1}[-]", "6D0000", _tip);
        }
    }

    void HireButtonFunc()
    {
        // Turning off the collider blocks repeat taps while the request is pending. It comes back
        // on after a failed resource check or through EmployRequestCollBackFunc when the server
        // returns an error.
        _hireButton.collider.enabled = false;
        // Any resource marked as not met stops the request and shows a notice instead, with the
        // collider on again so a later tap can hire.
        foreach (var r in EmployBarianMgr.Instance.IsResNeedAchieveGroup)
        {
            if (!r.Value)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_20"), false);
                _hireButton.collider.enabled = true;
                return;
            }
        }
        // Sends the army id as uint together with the chosen count.
        var armyInfo = new ArmyInfo {AID = (uint) _mInfo.Ainfo.AID, ACount = _curSelectCount};
        EmployBarianMgr.Instance.RequestEmpolyBarian(armyInfo);
    }

    /// <summary>
    /// A code of 0 means the hire succeeded and the page closes. Any other code turns the button's
    /// collider back on so the player can try again.
    /// </summary>
    void EmployRequestCollBackFunc(int ec)
    {
        if (ec == 0)
            UIMgr.Instance.Close(EUIPage.UI_Employbarbarian);
        else
            _hireButton.collider.enabled = true;
    }
}
