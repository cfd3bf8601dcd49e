/*
 * Two activity pages wrap helper views: sign-in builds UiActivitySignEx on the page transform, and
 * CD key builds UiCdKeyEx on the bottom child. Each shows its view in DoInit, disposes it in
 * Dispose if it was created, and returns false from ShowPeitu.
 */
using UnityEngine;

// 签到
public class SignGameActPage : BaseGameActPage
{
    private UiActivitySignEx sign;
    protected override void DoInit()
    {
        sign = new UiActivitySignEx(Trans);
        sign.Show();
    }

    public override void Dispose()
    {
        base.Dispose();

        if (sign != null)
        {
            sign.Dispose();
        }
    }

    protected override bool ShowPeitu()
    {
        return false;
    }
}

// CDKey领取
public class CdKeyGameActPage : BaseGameActPage
{
    private UiCdKeyEx cdKey;
	public CdKeyGameActPage(){
	}
    protected override void DoInit()
    {
        Transform fCounter = GetChild("bottom");
        cdKey = new UiCdKeyEx(fCounter);
        cdKey.Show();
    }

    public override void Dispose()
    {
        base.Dispose();

        if (cdKey != null)
        {
            cdKey.Dispose();
        }
    }

    protected override bool ShowPeitu()
    {
        return false;
    }
}
