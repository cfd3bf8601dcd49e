/*
 * Drives a countdown bar. Every 0.2 s the slider shows CurTime/MaxTime and CurTime drops by 0.2.
 * Every second the label shows LeftTime, raises the tick event and counts down, and once LeftTime
 * is below zero it stops and raises the finish event.
 */
using System;
using UnityEngine;

public class AntiClockWiseTimeBar : TimeBarBase
{
    protected override void UpdateLeftTime()
    {
        // Convert.ToInt64 rounds, so a CurTime of 30.6 gives 31.
        LeftTime = Convert.ToInt64(CurTime);
    }

    protected override void UptateBar()
    {
        if (null == this.TimeSlider)
        {
            return;
        }

        this.TimeSlider.value = CurTime / MaxTime;
        CurTime -= 0.2f;
        // CurTime decreases, so stop once it has passed zero.
        if (CurTime < 0)
        {
            CancelUpdateBar();
        }
    }

    protected override void UptateLabel()
    {
        if (TimeLable == null)
        {
            return;
        }

        if (LeftTime < 0)
        {
            LeftTime = 0;
            CancelUpdateLabel();
            // 触发完成事件
            OnOver();
            return;          
        }  

        int sec = (int)(LeftTime);

        OnTick(sec);

        TimeLable.text = UIUsefulTool.FormatTimeStr(LeftTime);
        LeftTime--;
    }

}
