/// <summary>
/// Counts down the time until the current castle's population refills to its storage cap,
/// estimating the seconds from the hourly output. The bar is always in Check mode, which logs the
/// castle state and opens the population popup. It disposes itself once PassSeds reaches Seconds,
/// either in OnTick or when the finish trigger fires, so a refreshed estimate from
/// OnUpdateProrgessbarData is needed to keep it alive.
/// </summary>
public class RecoverPopulationBar : BaseTimeBar
{
    public RecoverPopulationBar(int cityid, int seconds = 0, int passSeconds = 0) :
           base(cityid, seconds, passSeconds)
    {
    }

    protected override string BarContent
    {
        get
        {
            // This getter raises Seconds to PassSeds when time has run out, so the formatted
            // remainder never goes negative.
            if (Seconds <= PassSeds)
                Seconds = PassSeds;

            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }

    public override System.Collections.Generic.List<CityBuildInfo> BuildInfos { get { return null; } }

    public override string TipContent
    {
        get
        {
            return string.Empty;
        }
    }

    public override int BuyOrUseId { get { return 0; } }
    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_12"); }
    }

    protected override float CurSliderValue
    {
        get
        {
            if (Seconds <= PassSeds)
                return 1f;
            return CurSlider();
        }
    }

    public override TimeQueueType Type
    {
        get
        {
            return TimeQueueType.Recover_Popu;
        }
    }

    public override BarCategory Category
    {
        get { return BarCategory.CityGrowth; }
    }


    public override int Order
    {
        get { return 8; }
    }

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
            //显示检查
            return TimeBarMode.Check;
        }
    }

    protected override void DoCheck()
    {
        Log.W("当前城池等级：{0}  人口数量：{1}", DataMgr.CurCastleInfo.Level, DataMgr.CurCastleInfo.Res_popu.CurrentNum);
        //检查人口 弹出提示
        UIMgr.Instance.Open(EUIPage.UI_Population_Pop);
    }

    protected override bool BeShowEffect
    {
        get
        {
            return false;
        }
    }

    protected override void DoCheckBarDone()
    {
        
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        UserCastleInfo cinfo = DataMgr.CurCastleInfo;
        // The time is the missing population divided by the output per second. For example, a
        // store of 10000, current 8200 and output 3600 per hour give 1800 seconds. The values come
        // from the current castle, not from the bar's city id.
        Seconds = (int)((cinfo.Res_popu.StoreNum - cinfo.Res_popu.CurrentNum) / 
            (cinfo.Res_popu.OutputNum / 3600f) );
        // The countdown restarts from zero passed seconds on each update.
        PassSeds = 0;
    }

    protected override void OnBarFinishedTrigger()
    {
        Dispose();
    }

    protected override void OnTick()
    {
        // A finished countdown disposes the bar instead of redrawing it.
        if(Seconds <= PassSeds)
        {
            Dispose();
            return;
        }
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    public override string Tips {get {return string.Empty;}}
}
