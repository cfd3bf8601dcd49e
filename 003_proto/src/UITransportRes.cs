/*
 * Lets the player pick amounts of five resources to send as a march to a target cell. The argument
 * carries a player name and a list of numbers with the tax, capacity, travel time, target and
 * march type. Each resource row has a slider and an input, bound by name to OnSliderChange and
 * OnInputChange. The slider handler clamps and writes the amount into the input, while the input
 * handler keeps the running total, tax and labels. The send button turns the per-resource counts
 * into a march request.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 资源运输
/// </summary>
public class UITransportRes : UIBase
{
    #region 字段
    private UserCastleInfo _curCastleInfo;
    /// <summary>
    /// A fraction: fillContent divides the raw value by 10000, so 500 gives 0.05.
    /// </summary>
    private float _mTax;
    /// <summary>
    /// Cap on the total selected across all five resources, with the tax added on top.
    /// </summary>
    private long _mMaxLimit;
    private int _mTime;
    /// <summary>
    /// Running sum of all the counts accepted by OnInputChange.
    /// </summary>
    private long _mSelTotal;
    private int _mTarKingId;
    private Vctor2 _mTarGrid;
    private long _totalTax;
    private march_Type _marchType;
    private List<UILabel> _mLblResTotal = new List<UILabel>();
    /// <summary>
    /// For each resource, the count already included in _mSelTotal, so that a new value can be
    /// applied as a difference.
    /// </summary>
    private readonly List<long> _mPreCountList = new List<long>() { 0, 0, 0, 0, 0 };
    /// <summary>
    /// For each resource, the count that Btn_Send_Trandport_Request sends. The index order is food,
    /// wood, stone, iron, silver.
    /// </summary>
    private readonly List<long> _mCurCountList = new List<long>() { 0, 0, 0, 0, 0 };
    private UILabel _mLblTax;
    private UILabel _mLblUsed;
    private readonly List<UISlider> _mSliderList = new List<UISlider>();
    #endregion

    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }


    #region 初始化方法
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "TransportResUI");
    }

    protected override void fillContent()
    {
        // Hides the alliance main page while this page is open; Dispose restores it.
        Show_Hide_Page(false);
        //玩家名字，运送资源列表，税费

        KeyValuePair<string, List<ulong>> data = GetArgData<KeyValuePair<string, List<ulong>>>();

        List<ulong> arrValue = data.Value;
        if (arrValue != null)
        {
            // Example: 500 becomes a tax of 0.05, which the tax label shows as 5%.
            _mTax = arrValue[0] / 10000f;
            // Example: a base of 100000 with a 0.05 tax gives a _mMaxLimit of 105000.
            _mMaxLimit = (long)(arrValue[1] * (1 + _mTax));     //限制容量
            _mTime = (int)arrValue[2];                          //路上时间
            _mTarKingId = (int)arrValue[5];                     //地标所在的王国Id
            _mTarGrid = new Vctor2((int)arrValue[6], (int)arrValue[7]);     //地标的坐标
            _marchType = (march_Type)(int)arrValue[8];
        }

        _curCastleInfo = DataMgr.CurCastleInfo;

        getElement<UILabel>("Top/Titile/lbl_Titile").text = I18N.T("union_139");               //运送资源名字title
        getElement<UILabel>("Player_info/lbl_name").text = data.Key;
        getElement<UILabel>("Player_info/lbl_position").text = string.Format("K：{0} X：{1} Y：{2}", _mTarKingId, _mTarGrid.x, _mTarGrid.y);
        getElement<UILabel>("Tax/lbl_des").text = string.Format("{0}：{1}%", I18N.T("union_res_name_29"), (_mTax * 100));
        getElement<UILabel>("Res_used/lbl_des").text = I18N.T("union_142");
        _mTime.Convert_time(getElement<UILabel>("Send_Transport/lbl_time"));

        _mLblTax = getElement<UILabel>("Tax/lbl_SelNum");
        _mLblTax.text = "0";
        _mLblUsed = getElement<UILabel>("Res_used/lbl_SelNum");
        _mLblUsed.text = "0/0";

        SetButtonClickEvent(getElement<UIButton>("Top/Btn_Return"), Btn_ClosePanel);                //关闭按钮
        SetButtonClickEvent(getElement<UIButton>("Send_Transport"), Btn_Send_Trandport_Request);    //运送按钮
        getElement<UILabel>("Send_Transport/lbl_name").text = I18N.T("union_139");
        getElement<UILabel>("Send_Transport/lbl_des").text = I18N.T("union_143");

        // InitRes_Num must run first, because InitSlider reads the total labels it fills.
        InitRes_Num();
        InitSlider();
    }

    protected override void afterFillContent()
    {
        // Every slider starts at 0 after the content is filled.
        for (int i = 0; i < _mSliderList.Count; i++)
        {
            _mSliderList[i].value = 0f;
        }
    }

    public override void Dispose()
    {
        Show_Hide_Page(true);
        _curCastleInfo = null;

        _mLblResTotal = null;

        base.Dispose();
    }
    #endregion

    #region 自定义方法

    //资源初始化
    private void InitRes_Num()
    {
        //可运输总量
        _mLblResTotal.Add(getElement<UILabel>("Total_Res/food/lbl_cont"));
        _mLblResTotal[0].text = UIUsefulTool.NumberFormat(_curCastleInfo.Res_food.CurrentNum);
        getElement<UILabel>("Choice_Res/food/lbl_res_Count").text = _curCastleInfo.Res_food.CurrentNum.ToString();

        _mLblResTotal.Add(getElement<UILabel>("Total_Res/wood/lbl_cont"));
        _mLblResTotal[1].text = UIUsefulTool.NumberFormat(_curCastleInfo.Res_wood.CurrentNum);
        getElement<UILabel>("Choice_Res/wood/lbl_res_Count").text = _curCastleInfo.Res_wood.CurrentNum.ToString();

        _mLblResTotal.Add(getElement<UILabel>("Total_Res/stone/lbl_cont"));
        _mLblResTotal[2].text = UIUsefulTool.NumberFormat(_curCastleInfo.Res_stone.CurrentNum);
        getElement<UILabel>("Choice_Res/stone/lbl_res_Count").text = _curCastleInfo.Res_stone.CurrentNum.ToString();

        _mLblResTotal.Add(getElement<UILabel>("Total_Res/iron/lbl_cont"));
        _mLblResTotal[3].text = UIUsefulTool.NumberFormat(_curCastleInfo.Res_iron.CurrentNum);
        getElement<UILabel>("Choice_Res/iron/lbl_res_Count").text = _curCastleInfo.Res_iron.CurrentNum.ToString();

        _mLblResTotal.Add(getElement<UILabel>("Total_Res/silver/lbl_cont"));
        _mLblResTotal[4].text = UIUsefulTool.NumberFormat(_curCastleInfo.Res_sliver.CurrentNum);
        getElement<UILabel>("Choice_Res/silver/lbl_res_Count").text = _curCastleInfo.Res_sliver.CurrentNum.ToString();

        getElement<UILabel>("Choice_Res/food/lbl_Name").text = I18N.T("45");
        getElement<UILabel>("Choice_Res/wood/lbl_Name").text = I18N.T("46");
        getElement<UILabel>("Choice_Res/stone/lbl_Name").text = I18N.T("47");
        getElement<UILabel>("Choice_Res/iron/lbl_Name").text = I18N.T("48");
        getElement<UILabel>("Choice_Res/silver/lbl_Name").text = I18N.T("49");
    }

    //slider初始化
    private void InitSlider()
    {
        // Five resources in a fixed order. Index i lines up with _mLblResTotal[i] and with
        // Res_Type i + 1 when sending.
        string[] name = { "food", "wood", "stone", "iron", "silver" };

        for (int i = 0; i < 5; i++)
        {
            UISlider slider = getElement<UISlider>("Choice_Res/" + name[i] + "/NumSlider");
            _mSliderList.Add(slider);

            UIInput input = getElement<UIInput>("Choice_Res/" + name[i] + "/spr_Input");
            UILabel lblId = getElement<UILabel>("Choice_Res/" + name[i] + "/lbl_ID");
            UILabel lblSel = getElement<UILabel>("Choice_Res/" + name[i] + "/spr_Input/lbl_SelNum");

            // Handlers are bound by method name, so OnSliderChange and OnInputChange must keep
            // their names and parameter order. Each one receives this row's slider, input and id
            // label.
            EventDelegate @event = new EventDelegate(this, "OnSliderChange");
            @event.parameters[0] = new EventDelegate.Parameter(slider);
            @event.parameters[1] = new EventDelegate.Parameter(input);
            @event.parameters[2] = new EventDelegate.Parameter(lblId);
            slider.onChange.Add(@event);

            @event = new EventDelegate(this, "OnInputChange");
            @event.parameters[0] = new EventDelegate.Parameter(slider);
            @event.parameters[1] = new EventDelegate.Parameter(input);
            @event.parameters[2] = new EventDelegate.Parameter(lblId);
            @event.parameters[3] = new EventDelegate.Parameter(lblSel);
            input.onChange.Add(@event);

            // A resource whose total label reads 0 has its slider and input disabled.
            if (_mLblResTotal[i].text == "0")
            {
                slider.enabled = false;
                input.enabled = false;
            }
        }
    }
    #endregion

    #region 事件方法
    public void OnSliderChange(UISlider slider, UIInput input, UILabel lblId)
    {
        // The row index comes from the hidden id label, not from the slider.
        int id = int.Parse(lblId.text);
        long totalNum = 0;
        switch (id)
        {
            case 0:
                // totalNum is the stock capped at _mMaxLimit, so a full slider never exceeds
                // either of them.
                totalNum = _curCastleInfo.Res_food.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_food.CurrentNum : _mMaxLimit;
                break;
            case 1:
                totalNum = _curCastleInfo.Res_wood.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_wood.CurrentNum : _mMaxLimit;
                break;
            case 2:
                totalNum = _curCastleInfo.Res_stone.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_stone.CurrentNum : _mMaxLimit;
                break;
            case 3:
                totalNum = _curCastleInfo.Res_iron.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_iron.CurrentNum : _mMaxLimit;
                break;
            case 4:
                totalNum = _curCastleInfo.Res_sliver.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_sliver.CurrentNum : _mMaxLimit;
                break;
        }

        // Runs only when the change did not come from typing in the input.
        if (!input.isSelected)
        {
            long num = (long)(slider.value * totalNum);
            // Example: with a limit of 105000, a _mSelTotal of 80000 of which this row holds
            // 20000, and a slider asking for 50000, the sum is 80000 + 50000 - 20000 = 110000,
            // over the limit. So num becomes 105000 - 80000 + 20000 = 45000.
            if (_mSelTotal + num - _mPreCountList[id] > _mMaxLimit)
            {
                num = _mMaxLimit - _mSelTotal + _mPreCountList[id];
            }
            // The slider snaps back to the clamped amount. _mSelTotal and the tax labels are
            // updated only in OnInputChange.
            slider.value = (float)num / totalNum;
            input.value = num.ToString();
            _mCurCountList[id] = num;
        }
    }


    public void OnInputChange(UISlider slider, UIInput input, UILabel lblId, UILabel lblSel)
    {
        // Clearing the field resets the slider but leaves _mSelTotal and the counts as they were.
        if (input.value == string.Empty)
        {
            slider.value = 0;
            return;
        }
        int id = int.Parse(lblId.text);
        long totalNum = 0;
        long myselfTotalNum = 0;
        switch (id)
        {
            case 0:
                myselfTotalNum = _curCastleInfo.Res_food.CurrentNum;
                totalNum = _curCastleInfo.Res_food.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_food.CurrentNum : _mMaxLimit;
                break;
            case 1:
                myselfTotalNum = _curCastleInfo.Res_wood.CurrentNum;
                totalNum = _curCastleInfo.Res_wood.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_wood.CurrentNum : _mMaxLimit;
                break;
            case 2:
                myselfTotalNum = _curCastleInfo.Res_stone.CurrentNum;
                totalNum = _curCastleInfo.Res_stone.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_stone.CurrentNum : _mMaxLimit;
                break;
            case 3:
                myselfTotalNum = _curCastleInfo.Res_iron.CurrentNum;
                totalNum = _curCastleInfo.Res_iron.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_iron.CurrentNum : _mMaxLimit;
                break;
            case 4:
                myselfTotalNum = _curCastleInfo.Res_sliver.CurrentNum;
                totalNum = _curCastleInfo.Res_sliver.CurrentNum <= _mMaxLimit ? _curCastleInfo.Res_sliver.CurrentNum : _mMaxLimit;
                break;
        }

        long num = long.Parse(input.value);
        if (num > totalNum) { num = totalNum; }

        // Mathf.Exp(0) is 1, so an entry of 1 or less becomes 0.
        if (num <= Mathf.Exp(0))
        {
            num = 0;
        }
        if (_mSelTotal + num - _mPreCountList[id] > _mMaxLimit)
        {
            num = _mMaxLimit - _mSelTotal + _mPreCountList[id];
        }

        // Only the difference from the previously counted value is added; going from 20000 to
        // 45000 adds 25000.
        _mSelTotal += num - _mPreCountList[id];
        _mPreCountList[id] = num;

        // Tax is the part of the total above the pre-tax amount, rounded up. A total of 105000
        // with a 0.05 tax gives 105000 - 100000 = 5000 tax and 100000 used.
        _totalTax = Mathf.CeilToInt(_mSelTotal - _mSelTotal / (1 + _mTax));
        _mLblTax.text = string.Format("-{0:N0}", _totalTax);
        _mLblUsed.text = (_mSelTotal - _totalTax).ToString("N0");

        // The total label shows the stock left after this row's selection.
        _mLblResTotal[id].text = UIUsefulTool.NumberFormat(myselfTotalNum - num);

        input.value = num.ToString();
        _mCurCountList[id] = num;
        lblSel.text = num.ToString("N0");

        // When the user is typing, the slider moves to match; when the slider drove the change, it
        // already holds the value.
        if (input.isSelected)
            slider.value = (float)num / totalNum;
    }



    public void Btn_Send_Trandport_Request()
    {
        marchinfo info = new marchinfo();
        for (int i = 0; i < 5; i++)
        {
            long resNum = _mCurCountList[i];
            // Zero counts are left out. Res_Type is i + 1, so food is 1 and silver is 5.
            if (resNum > 0)
            {
                Collect_Res res = new Collect_Res { Rtype = (Res_Type)(i + 1), RCount = resNum };
                if (info.Rlist == null) { info.Rlist = new List<Collect_Res>(); }
                info.Rlist.Add(res);
            }
        }

        info.MType = _marchType;                        //10 资源运送类型
        info.Target = _mTarGrid;                        //目标的坐标

        // The march is sent only when at least one resource is chosen, and the page closes either
        // way.
        if (info.Rlist != null && info.Rlist.Count > 0)
        {
            C2S.ProtoKingdomMgr.Send_march_Request(info, _mTime);
        }

        Close();
    }

    public void Btn_ClosePanel()
    {
        Close();
    }
    #endregion

    #region 私有方法
    private void Show_Hide_Page(bool show)
    {
        // Opening hides the alliance main page and offsets the main menu, and Dispose calls this
        // with true to undo both.
        if (show)
        {
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain, null);
            // 城堡建造界面 血条位置复位
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, false);
        }
        else
        {
            UIMgr.Instance.Hide(EUIPage.UI_AllianceMain);
            // 调整血条位置
            UIMgr.Instance.Offset(EUIPage.UI_MainMenu, true);
        }
    }
    #endregion
}
