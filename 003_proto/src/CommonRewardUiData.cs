/*
 * Holds the list of reward entries that a reward popup reads to build its rows.
 */
using System.Collections.Generic;

public class CommonRewardUiData
{
    public CommonRewardUiData(List<RewardListItem> items)
    {
        Items = items;
    }

    public List<RewardListItem> Items { get; private set; }
}
