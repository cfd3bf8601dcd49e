/*
 * Activity page for the Level sub-type, with key huodong_jijin_05 and no navigation behaviour.
 */
using UnityEngine;

public class LevelGameActPage : GameActListPage
{
    public LevelGameActPage()
        : base(GameActSubType.Level)
    {
    }

    protected override string Key
    {
        get { return "huodong_jijin_05"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
    }
}
