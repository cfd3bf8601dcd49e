/*
 * Adds to the base reward list an optional description line and a flag that asks the popup to
 * start the chapter guide once it closes.
 */
using System;
using System.Collections.Generic;

public class CommonRewardUiDataEx : CommonRewardUiData
{
    public CommonRewardUiDataEx(List<RewardListItem> items, String desc)
        : base(items)
    {
        Desc = desc;
    }

    public string Desc { get; private set; }
    public bool TriggerChapter { get; set; }
}
