/*
 * Fills the bar toward full as elapsed time grows, and counts the label down in whole seconds
 * until each update cancels itself.
 */
using UnityEngine;
using System;

public class ClockWiseTimeBar : TimeBarBase
{
	protected override void UpdateLeftTime()
	{
		LeftTime = Convert.ToInt64(MaxTime - CurTime);
	}

	protected override void UptateBar()
	{
		TimeSlider.value = CurTime / MaxTime;
		CurTime += 0.2f;
		if (CurTime > MaxTime)
		{
			CancelUpdateBar();
		}
	}

	protected override void UptateLabel()
	{
		// Clamps to zero, so the label shows 0 once before label updates stop.
		if (LeftTime < 0)
		{
			LeftTime = 0;
			CancelUpdateLabel();
		}
		TimeLable.text = UIUsefulTool.FormatTimeStr(LeftTime);
		LeftTime--;
	}
}
