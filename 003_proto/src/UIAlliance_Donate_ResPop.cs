// file:UIAlliance_Donate_ResPop.cs
// created:2015/05/18
// description:资源捐献弹出框

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup where the player picks how much of one resource to send as a march. Amounts move in whole
/// steps of _mMinDt, which is the minimum donation with tax added. The slider and the text input
/// are kept in sync through UpdateNum.
/// </summary>
public class UIAlliance_Donate_ResPop : UIBase
{
    #region 字段
    /// <summary>
    /// Castle snapshot whose current resource amounts cap the donation.
    /// </summary>
    private UserCastleInfo _curCastleInfo;
    /// <summary>
    /// 资源捐献信息
    /// </summary>
    private Alliance_Donate_Res_Info _mDonateInfo;
    /// <summary>
    /// 领取类型
    /// </summary>
    private Res_Type _resType;
    /// <summary>
    /// 行军时间
    /// </summary>
    private int _mTime;
    /// <summary>
    /// 税率
    /// </summary>
    private int _mTax;
    /// <summary>
    /// 最大领取值
    /// </summary>
    private long _mMaxLimit;
    /// <summary>
    /// 身上当前领取的资源类型数量
    /// </summary>
    private long _mTotalRes;
    /// <summary>
    /// 最小捐献数
    /// </summary>
    private long _mMinDt;
    /// <summary>
    /// 滑动条最大捐献数
    /// </summary>
    private long _mMaxDonate;
    /// <summary>
    /// 最小捐献数
    /// </summary>
    private long _mMinDonate;
    /// <summary>
    /// 捐献价格
    /// </summary>
    private float _mDonatePrice;
    
    /// <summary>
    /// 输入框数量
    /// </summary>
    private long _mIptCount;
    /// <summary>
    /// 滑动条步骤数
    /// </summary>
    private int _mSliderNUmStep;

    /// <summary>
    /// Holds the slider and the input field.
    /// </summary>
    private Transform _mTopInfo;
    /// <summary>
    /// 滑动条组件
    /// </summary>
    private UISlider _mSlider;
    /// <summary>
    /// 收入数量文本
    /// </summary>
    private UILabel _mIncomeNum;
    /// <summary>
    /// 税率数量文本
    /// </summary>
    private UILabel _mTaxRateNum;
    
    /// <summary>
    /// 总值数量文本
    /// </summary>
    private UILabel _mExpendNum;
    /// <summary>
    /// Sends the march. Its labels show the march time.
    /// </summary>
    private UIButton _mBtnDonate;
    /// <summary>
    /// 目标坐标
    /// </summary>
    private Vctor2 _mTarGrid;

    /// <summary>
    /// March type taken from the donation info and copied into the march request.
    /// </summary>
    private march_Type _marchType;
    /// <summary>
    /// 总数量
    /// </summary>
    private long _totalCount;
    /// <summary>
    /// 当前数量
    /// </summary>
    private int _curCount;
    #endregion

    #region 重载
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // Loads the popup layout from the "ui.ab" bundle, with onLoadRes as the callback.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_Donatepopup");
    }
    protected override void fillContent()
    {
        _curCastleInfo = DataMgr.CurCastleInfo;
        _mDonateInfo = GetArgData<Alliance_Donate_Res_Info>();
        LogUtil.Debug("donateInfo {0}", _mDonateInfo);
        // _id is the 1-based resource id set by the resource page. Values outside the four cases
        // below leave _mTotalRes at 0.
        _resType = (Res_Type)_mDonateInfo._id;
        _marchType = (march_Type)(int)_mDonateInfo.march_type;
        _mMaxLimit = _mDonateInfo.res_max;
        _mTime = _mDonateInfo.march_time;
        _mMinDonate = _mDonateInfo._min_Donate;
        _mTax = _mDonateInfo.res_Tax;
        // One step is the minimum donation plus tax, with tax in units of 1/10000. For example, a
        // minimum of 5000 and a tax of 500 gives 5000 × 1.05 = 5250.
        _mMinDt = Mathf.RoundToInt(_mMinDonate * ((10000 + _mTax) / 10000.00f));
        switch (_resType)
        {
            case Res_Type.food:
                _mTotalRes = _curCastleInfo.Res_food.CurrentNum;
                break;
            case Res_Type.wood:
                _mTotalRes = _curCastleInfo.Res_wood.CurrentNum;
                break;
            case Res_Type.stone:
                _mTotalRes = _curCastleInfo.Res_stone.CurrentNum;
                break;
            case Res_Type.iron:
                _mTotalRes = _curCastleInfo.Res_iron.CurrentNum;
                break;
        }
        _mTarGrid = _mDonateInfo.target_grid;
        int _donateType = (int)_resType;
        // price_info is 0-based, so resource id 1 reads entry 0.
        _mDonatePrice = _mDonateInfo.price_info[_donateType - 1].Key;
        // The amount allowed is the smaller of the held amount and the per-march limit.
        long _maxCount = (long)Mathf.Min(_mTotalRes, _mMaxLimit);
        // Number of whole steps that fit. For example, 20000 held, a limit of 50000 and a step of
        // 5250 give 3 steps and a maximum of 15750.
        _mSliderNUmStep = (int)(_maxCount / _mMinDt);
        _mMaxDonate = _mMinDt * _mSliderNUmStep;
        LogUtil.Debug("Init_Num restype {0} totalRes {1} _mMaxLimit {2}", _resType, _mTotalRes, _mMaxLimit);
        // The item_bag row with the same id as the resource supplies the title, icon, frame and
        // name. All of these are skipped if the row is missing.
        Dictionary<string, string> _iptrm = ConfigMgr.Instance.getLine(_donateType, "item_bag");
        if(_iptrm != null)
        {
            getElement<UILabel>("Donate_Pop/lbl_Title").text =
                string.Format("{0}{1}", I18N.T("union_14"), I18N.T(_iptrm["key_name"]));
            getElement<UISprite>("Donate_Pop/TopInfo/Icon").spriteName = _iptrm["icon"];
            UISprite mSpriteBox = getElement<UISprite>("Donate_Pop/TopInfo/Icon/Bg");
            mSpriteBox.spriteName = Utils.GetQ(_iptrm["rare"]);
            Utils.CreateItemCount(mSpriteBox, _iptrm, false, 0);
            getElement<UILabel>("Donate_Pop/TopInfo/Lbl_name").text = I18N.T(_iptrm["key_name"]);
        }
        getElement<UILabel>("Donate_Pop/BottomInfo/Lbl_hint").text = I18N.T("union_19");
        Transform mBottomInfo = getChild("Donate_Pop/Info");
        
        _mIncomeNum = getElement<UILabel>(mBottomInfo, "Price_Info/Lbl_income_num");
        _mTaxRateNum = getElement<UILabel>(mBottomInfo, "Lbl_tax_rate_num");
        _mExpendNum = getElement<UILabel>(mBottomInfo, "Lbl_expend_num");
        getElement<UILabel>(mBottomInfo, "Price_Info/Lbl_cost").text = I18N.T("union_15");
        // Current price per minimum donation, before tax.
        getElement<UILabel>(mBottomInfo, "Price_Info/Lbl_cost_num").text = string.Format("{0}{1}/{2}", _mDonatePrice, I18N.T("union_7"), _mMinDonate);
        getElement<UILabel>(mBottomInfo, "Price_Info/Lbl_income").text = I18N.T("union_16");
        // Tax is in units of 1/10000, so dividing by 100 gives a percent: 500 shows as 5%.
        getElement<UILabel>(mBottomInfo, "Lbl_tax_rate").text = string.Format("{0}{1}%", I18N.T("union_17"), _mTax / 100.0f);
        getElement<UILabel>(mBottomInfo, "Lbl_expend").text = I18N.T("union_18");
        _mTopInfo = getChild("Donate_Pop/TopInfo");
        _mSlider = getElement<UISlider>(_mTopInfo, "Slider");
        _mBtnDonate = getElement<UIButton>("Donate_Pop/BottomInfo/Btn_Donate");
        _mBtnDonate.transform.FindChild("Lbl_Des").GetComponent<UILabel>().text = I18N.T("union_20");
        UnityEngineExtends.Convert_time(_mTime, _mBtnDonate.transform.FindChild("Lbl_time").GetComponent<UILabel>());

        SetButtonClickEvent(getElement<UIButton>("Bg_black"), Btn_ClosePanel);
        SetButtonClickEvent(_mBtnDonate, Btn_Send_Donate_Request);
        _mSlider.numberOfSteps = _mSliderNUmStep;
        UIInput mInput = _mTopInfo.FindChild("Input_Num").GetComponent<UIInput>();
        UILabel mLblNum = mInput.transform.FindChild("Lbl_num").GetComponent<UILabel>();
        // The method is bound by name with three arguments (slider, input, number label). The name
        // and parameter order must match OnSliderChange.
        EventDelegate onChange = new EventDelegate(this, "OnSliderChange");
        onChange.parameters[0] = new EventDelegate.Parameter(_mSlider);
        onChange.parameters[1] = new EventDelegate.Parameter(mInput);
        onChange.parameters[2] = new EventDelegate.Parameter(mLblNum);
        _mSlider.onChange.Add(onChange);

        // Bound the same way to OnInputSubmit, so it runs when the input is submitted.
        EventDelegate onInputChange = new EventDelegate(this, "OnInputSubmit");
        onInputChange.parameters[0] = new EventDelegate.Parameter(_mSlider);
        onInputChange.parameters[1] = new EventDelegate.Parameter(mInput);
        onInputChange.parameters[2] = new EventDelegate.Parameter(mLblNum);
        mInput.onSubmit.Add(onInputChange);
        // When not even one step fits, both controls are disabled. _totalCount then stays 0, and
        // the donate button only closes the popup.
        if (_mMaxDonate < _mMinDt)
        {
            _mSlider.enabled = false;
            mInput.enabled = false;
        }
    }
    public override void ClickReturnBack()
    {
        Btn_ClosePanel();
    }
    /// <summary>
    /// 滑动条捐献改变
    /// </summary>
    protected void OnSliderChange(UISlider slider, UIInput input, UILabel lblNum)
    {
        // Turns the slider value back into a step index. The income label is worked out from the
        // resulting amount in Update_Show_Num.
        _curCount = Mathf.RoundToInt(slider.value / (1.0f / _mSliderNUmStep));
        LogUtil.Debug("curCount {0}", _curCount);
        // Step index times step size. For example, step 2 with a step of 5250 gives 10500.
        UpdateNum(slider, input, lblNum, _curCount * _mMinDt);
    }
    /// <summary>
    /// 输入框值改变
    /// </summary>
    protected void OnInputSubmit(UISlider slider, UIInput input, UILabel lblNum)
    {
        long _entNum = 0;
        // Empty input counts as 0.
        if(string.IsNullOrEmpty(input.value))
        {
            _entNum = 0;
        }
        else
        {
            // long.Parse throws on text that is not a whole number.
            _entNum = long.Parse(input.value);
            _entNum = (long)Mathf.Max(_entNum, 0);
            // Capped by the held amount and the limit, then rounded down to whole steps. For
            // example, 12000 with a step of 5250 becomes 10500.
            _entNum = (long)Mathf.Min(new float[] { _entNum, _mTotalRes, _mMaxLimit });
            _entNum = _entNum / _mMinDt * _mMinDt;
        }
        LogUtil.Debug("最终矫正后的数量为:{0}", _entNum);
        UpdateNum(slider, input, lblNum, _entNum);
    }

    /// <summary>
    /// 更新数值
    /// </summary>
    private void UpdateNum(UISlider slider, UIInput input, UILabel lblNum, long num)
    {
        input.value = num.ToString();
        // Slider position is the amount as a share of _mMaxDonate, the largest whole-step amount.
        slider.value = num * 1.0f / _mMaxDonate;
        lblNum.text = num.ToString("N0");
        // Update_Show_Num reads this stored amount.
        _mIptCount = num;
        Update_Show_Num();
    }

    /// <summary>
    /// 更新显示数量
    /// </summary>
    private void Update_Show_Num()
    {
        // Income is whole steps times the current price. For example, 10500 / 5250 = 2 steps, and
        // 2 × 120 = 240.
        _mIncomeNum.text = (_mIptCount / _mMinDt * _mDonatePrice).ToString("N0");
        // The step amount already includes the tax. With 9450 and a tax of 500, the tax is 450, the
        // expend label shows 9000, and the march total is 9450.
        long _taxNum = _mIptCount - _mIptCount / _mMinDt * _mMinDonate;
        _mTaxRateNum.text = string.Format("-{0:N0}", _taxNum);
        _mExpendNum.text = (_mIptCount - _taxNum).ToString("N0");
        // This is the amount the donate button sends.
        _totalCount = _mIptCount;
    } 
    /// <summary>
    /// 发送捐献请求
    /// </summary>
    private void Btn_Send_Donate_Request()
    {
        // With nothing chosen, no request is sent and the popup just closes.
        if (_totalCount > 0)
        {
            marchinfo _march = new marchinfo();
            Collect_Res _collect = new Collect_Res();
            _collect.Rtype = _resType;
            _collect.RCount = _totalCount;
            
            if (_march.Rlist == null) _march.Rlist = new List<Collect_Res>();
            _march.Rlist.Add(_collect);
            
            _march.MType = _marchType;
           
            // Target grid comes from the donation info.
            _march.Target = _mTarGrid;
            if (_march.Rlist != null && _march.Rlist.Count > 0)
            {
                // Sends the march with the chosen resource and amount, the march time and 0.
                NetMgr.Instance.NetMsgAllianceCastle.Send_Map_march_Request(_march, _mTime, 0);
            }
        }
        // Closes whether or not a request was sent.
        Close();
    }

    private void Btn_ClosePanel()
    {
        Close();
    }
    #endregion
}
