/*
 * Describes what a speed-up view is opened for. Each subclass sets Type in its constructor: one
 * carries a BaseBar, the other an item type with a parameter that defaults to an empty string.
 */
using System;

public class SpeedUIData
{
    public SpeedUIDataType Type;
}

public class SpeedUIDataWithBarInfo : SpeedUIData
{
    public BaseBar barDataEx;

    public SpeedUIDataWithBarInfo(BaseBar bar)
    {
        barDataEx = bar;
        Type = SpeedUIDataType.WithBarInfo;
    }
}

public class SpeedUIDataOnlyUse : SpeedUIData
{
    public string itemType;
    public string itemParm;

    public SpeedUIDataOnlyUse(string iType, string iParm = "")
    {
        itemType = iType;
        itemParm = iParm;
        Type = SpeedUIDataType.OnlyUse;
    }
}
