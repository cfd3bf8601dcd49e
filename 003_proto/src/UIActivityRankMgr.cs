/*
 * Two activity pages share the UIActivityRank view, one for Activity_Ranking and one for
 * Alliance_Rank. Both return false from ShowPeitu, so BaseGameActPage skips the banner and
 * deadline setup. Each builds the view in DoInit with its own sub-type and disposes it together
 * with the page. Only the activity page calls Show on the view during init.
 */
using UnityEngine;

public class ActivaityRankPage : GameActListPage
{
    private UIActivityRank _activityRank;

    public ActivaityRankPage()
        : base(GameActSubType.Activity_Ranking)
    {
    }

    protected override string Key
    {
        get { return "hahah"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
    }

    protected override void DoInit()
    {
        _activityRank = new UIActivityRank(Trans);
        _activityRank.Init(GameActSubType.Activity_Ranking);
        _activityRank.Show();
    }

    public override void Dispose()
    {
        base.Dispose();
        if (_activityRank != null)
        {
            _activityRank.Dispose();
        }
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    /// <summary>
    /// False skips the banner sprite and deadline label setup in SetTrans.
    /// </summary>
    protected override bool ShowPeitu()
    {
        return false;
    }
}

public class AllianceRankPage : GameActListPage
{
    private UIActivityRank _activityRank;

    public AllianceRankPage() : base(GameActSubType.Alliance_Rank)
    {
    }

    protected override string Key
    {
        get { return "AllianceRankPage"; }
    }

    protected override void DoNavigate(GameActSubType gameActSubType)
    {
    }

    protected override void DoInit()
    {
        _activityRank = new UIActivityRank(Trans);
        // Unlike ActivaityRankPage, this page does not call Show on the view here.
        _activityRank.Init(GameActSubType.Alliance_Rank);
    }
    protected override void OnShow()
    {
        base.OnShow();
    }
    public override void Dispose()
    {
        base.Dispose();
        if (_activityRank != null)
        {
            _activityRank.Dispose();
        }
    }
    protected override bool ShowPeitu()
    {
        return false;
    }
}
