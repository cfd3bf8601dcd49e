/*
 * Seven-day activity page: init builds and shows a UISevenDayEx on the page transform, and
 * disposing the page disposes it.
 */
using UnityEngine;

public class SevenDayGameActPage : BaseGameActPage
{
    private UISevenDayEx _sevenDay;

    #region Overrides of BaseGameActPage
    protected override void DoInit()
    {
        _sevenDay = new UISevenDayEx(Trans);
        _sevenDay.Show();
    }

    public override void Dispose()
    {
        base.Dispose();
        if (_sevenDay != null)
        {
            _sevenDay.Dispose();
        }
    }
    #endregion
}
