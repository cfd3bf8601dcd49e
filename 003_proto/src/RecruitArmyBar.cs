/*
 * Shows a recruit-army countdown using the base class timing. The label is Seconds - PassSeds, the
 * slider comes from CurSlider, and the mode is always speed-up. Updates copy only DraftCount,
 * which the tip text formats. The bar disposes itself when its countdown finishes.
 */
using UnityEngine;
using System.Collections.Generic;


public class RecruitArmyBar : BaseTimeBar
{

     public RecruitArmyBar(int cityid, int seconds,int passSeconds)
         : base(cityid, seconds, passSeconds)
    {

    }


    protected override string BarContent
    {
        get
        {
            // For example, Seconds 600 and PassSeds 420 format as 180 seconds remaining.
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }

    public override string TipContent
    {
        get
        {
            return string.Format(I18N.T("57"),DraftCount);
        }
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        // Only the draft count is taken from the update; the timing is left unchanged here.
        DraftCount = bar.DraftCount;
    }

    public override List<CityBuildInfo> BuildInfos
    {
        get { return null; }
    }

    public override int BuyOrUseId
    {
        get
        {
            return   43212;
        }
    }

    protected override float CurSliderValue
    {
        get
        {
            return CurSlider();
        }
    }

    protected override string BarTitle
    {
        get
        {
            return I18N.T("progressbar_type_15");
        }
    }

    public override TimeQueueType Type
    {
        get
        {
            return TimeQueueType.Recruit_Army;
        }
    }


    public override BarCategory Category
    {
        get
        {
            return BarCategory.CityGrowth;
        }
    }

    public override int Order
    {
        get { return 7; }
    }

    protected override string StrFirstIconSprite
    {
        get { return "Progressbar_Icon_front_3"; }
    }

    protected override bool BeShowEffect
    {
        get { return false; }
    }

    public override TimeBarMode BarMode
    {
        get { return TimeBarMode.Speed; }
    }

    protected override void DoCheckBarDone()
    {

    }

    protected override void OnBarFinishedTrigger()
    {
        // When the countdown ends the bar disposes itself instead of showing a finished state.
        Dispose();
    }

    protected override void OnTick()
    {
        UpdateText();
        UpdateSlider();

        UpdateBg();

    }

    public override string Tips
    {
        get { return string.Empty; }
    }
}
