/*
 * Tracks a city's population against the reqpeople value that the city_level config gives for the
 * city's current level, and offers the castle upgrade once it is reached. Each getter re-reads the
 * castle and the config. A non-positive reqpeople makes the slider and content getters ask DataMgr
 * to remove this bar's time queue by BarId. Enough people switches the mode to Levelup, and
 * DoLevelUp then either opens race selection or sends the upgrade request.
 * Event_Castle_Info_Bar_Change triggers OnTick, which also puts the button back to normal.
 */
using UnityEngine;

public class PopulationBar : BaseTimeBar
{
    /// <summary>
    /// This cache is overwritten by CurSliderValue and HasEnoughPeople each time they are read.
    /// </summary>
    private UserCastleInfo _castle;

    public PopulationBar(int cityId)
            : base(cityId, 0, 0)
    {

    }

    public override int Order {get {return 1;}}

    public override string TipContent { get { return string.Empty; } }

    protected override void OnUpdateProrgessbarData(BaseBar bar) { }

    public override System.Collections.Generic.List<CityBuildInfo> BuildInfos
    {
        get
        {
            return null;
        }
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_11"); }
    }

    protected override void AddEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(EventId.Event_Castle_Info_Bar_Change, OnUpdatePopuBar);
    }

    public override int BuyOrUseId { get { return 0; } }

    protected override void RemoveEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EventId.Event_Castle_Info_Bar_Change, OnUpdatePopuBar);
    }

    protected override float CurSliderValue
    {
        get
        {
            _castle = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            string val = ConfigMgr.Instance.getValue(_castle.Level, "reqpeople", "city_level");
            // Only this getter checks for an empty config value before parsing. BarContent,
            // CanAutoHide and HasEnoughPeople pass it straight to int.Parse.
            if (string.IsNullOrEmpty(val))
                return 0;
            int reqpeople = int.Parse(val);
            if (reqpeople > 0)
            {
                if (_castle.Res_popu.CurrentNum < reqpeople)
                {
                    // For example, 300 people against a requirement of 1200 give 0.25.
                    return (_castle.Res_popu.CurrentNum / (float)reqpeople);
                }
                return 1f;
            }
            else
            {
                // A requirement of zero or less removes this bar's queue and reports the bar as
                // full.
                DataMgr.Instance.RemoveTimeQueueByGuid(BarId);
                return 1f;
            }
        }
    }

    void OnUpdatePopuBar(CoreEvent<int> e)
    {        
        Log.DTag(GameDefine.TAG_PROGGRESS_BAR, "PopulationBar OnUpdatePopuBar SetDirty");
        OnTick();
    }
    protected override void DoCheckBarDone()
    {
       
    }

    public override void Dispose()
    {
        // For any other city the bar is released. For the current city it is released only at
        // level 21 or above; below that, Dispose does nothing and the bar stays.
        if (CGuID != DataMgr.CCastleGuid)
        {
            base.Dispose();
            return;
        }

        UserCastleInfo castleInfo = DataMgr.CurCastleInfo;
        if (castleInfo.Level >= 21)
        {
            base.Dispose();
            return;
        }
    }
    protected override string BarContent
    {
        get
        {
            UserCastleInfo citycastle = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            if (null != citycastle)
            {
                string val = ConfigMgr.Instance.getValue(citycastle.Level, "reqpeople", "city_level");

                int reqpeople = int.Parse(val);
                if (reqpeople > 0)
                {
                    return string.Format("{0}/{1}", citycastle.Res_popu.CurrentNum, reqpeople);
                }
                else
                {
                    DataMgr.Instance.RemoveTimeQueueByGuid(BarId);
                    return string.Empty;
                }
            }
            return string.Empty;
        }
    }

    public float Slider
    {
        get
        {
            return CurSliderValue;
        }
    }

    public override TimeQueueType Type { get { return TimeQueueType.Population; } }

    public override BarCategory Category { get { return BarCategory.CityGrowth; } }

    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_8";
        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            if (HasEnoughPeople)
            {
                return TimeBarMode.Levelup;
            }
            //显示检查
            return TimeBarMode.Check;
        }
    }

    protected override bool CanAutoHide
    {
        get
        {
            UserCastleInfo citycastle = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            if (null != citycastle)
            {
                string val = ConfigMgr.Instance.getValue(citycastle.Level, "reqpeople", "city_level");

                int reqpeople = int.Parse(val);
                if (reqpeople > 0)
                {
                    // The bar may auto-hide only while population is below the requirement. Once
                    // it is reached, the bar stays visible in Levelup mode.
                    return citycastle.Res_popu.CurrentNum < reqpeople;
                }
                else
                {
                    return true;
                }
            }
            return true;
        }
    }

    protected override void DoLevelUp()
    {
        PopuBtnLvUp();
    }

    /// <summary>
    /// Race selection opens when the current castle is one level below SelectRaceLevel and has no
    /// race yet. Otherwise the button waits and an upgrade request is sent for CGuID with
    /// RaceType.none. The level and race are read from the current castle, not from CGuID.
    /// </summary>
    void PopuBtnLvUp()
    {
        //判断等级 选择种族
        if (DataMgr.CurCastleInfo.Level == DataMgr.Instance.SelectRaceLevel -1 
            && DataMgr.CurCastleInfo.Race == RaceType.none)
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_RaceSelect, 1);
        }
        else
        {
            BtnChangeToWait(2);
            NetMgr.Instance.UINetCastleMsg.Send_Castle_upgrage_request(CGuID, RaceType.none);
        }
    }

    protected override bool BeShowEffect
    {
        get
        {
            return HasEnoughPeople;
        }
    }

    bool HasEnoughPeople
    {
        get
        {
            _castle = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            int reqpeople = int.Parse(ConfigMgr.Instance.getValue(
            _castle.Level, "reqpeople", "city_level"));
            return _castle.Res_popu.CurrentNum >= reqpeople;
        }
    }

    protected override void DoCheck()
    {
        Log.W("当前城池等级：{0}  人口数量：{1}", DataMgr.CurCastleInfo.Level, DataMgr.CurCastleInfo.Res_popu.CurrentNum);
        //检查人口 弹出提示
        UIMgr.Instance.Open(EUIPage.UI_Population_Pop);
    }

    protected override void OnTick()
    {
        // Resetting the button here ends the wait state set by PopuBtnLvUp once the castle change
        // event arrives.
        BtnChangeToNormal();
        //处理城池升级按钮状态
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    protected override void OnBarFinishedTrigger(){ }

    public override string Tips
    {
        get
        {
            // The level-up tip appears only when the slider is effectively full.
            if (Mathf.Approximately(CurSliderValue, 1f))
                return I18N.T("city_population_6");//可以点击升级城池
            return string.Empty;
        }
    }
}
