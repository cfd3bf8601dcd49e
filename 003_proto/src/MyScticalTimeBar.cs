/*
 * Shows a whole-second countdown on the UILabel of this object and runs a separate float timer in
 * 0.2-second steps, both driven by Unity's InvokeRepeating. CreatTimeInfo cancels any running
 * invokes, then seeds the label and the float and starts the label ticker plus one of the two
 * float tickers. In countdown mode, once the float drops below -2, it requests the alliance shop
 * list and raises the shop refresh event.
 */
using UnityEngine;

public class MyScticalTimeBar : MonoBehaviour
{
    private UILabel _timeLable;
    private float _mMaxTime;
    private float _mCurTime;
    private int _lableSecValue;

    protected void Awake()
    {
        _timeLable = transform.GetComponent<UILabel>();
    }

    public void OnDestroy()
    {
        CancelInvoke("CountdownUpdateBar");
        CancelInvoke("UptateBar");
        CancelInvoke("UptateLable");
    }

    public void CreatTimeInfo(float curTime, float maxTime, bool isCountdown = false)
    {
        // Cancelling first keeps repeated calls from stacking extra repeating invokes on this
        // object.
        CancelInvoke("CountdownUpdateBar");
        CancelInvoke("UptateBar");
        CancelInvoke("UptateLable");

        _mCurTime = curTime;
        _mMaxTime = maxTime;
        int secValue;
        if (isCountdown)
        {
            secValue = (int)(curTime);
            _lableSecValue = secValue;
            InvokeRepeating("CountdownUpdateBar", 0, 0.2f);
        }
        else
        {
            // Count-up mode labels the seconds remaining, so curTime 30 and maxTime 90 give 60.
            secValue = (int)(maxTime - curTime);
            _lableSecValue = secValue;
            InvokeRepeating("UptateBar", 0, 0.2f);
        }
        _timeLable.text = UIUsefulTool.FormatTimeStr(secValue);
        InvokeRepeating("UptateLable", 0, 1f);
    }

    protected void UptateBar()
    {
        _mCurTime += 0.2f;
        if (_mCurTime > _mMaxTime)
            CancelInvoke("UptateBar");
    }

    protected void CountdownUpdateBar()
    {
        _mCurTime -= 0.2f;
        if (_mCurTime < -2)
        {
            CancelInvoke("CountdownUpdateBar");
            AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
            EventSysteam.Raises_UptateAShopUI();
        }
    }

    protected void UptateLable()
    {
        // With 1 second left the label shows 1, then 0, then the value goes to -1, is reset to 0,
        // shown again, and the ticker stops.
        if (_lableSecValue < 0)
        {
            _lableSecValue = 0;
            CancelInvoke("UptateLable");
        }
        _timeLable.text = UIUsefulTool.FormatTimeStr(_lableSecValue);
        _lableSecValue -= 1;
    }
}
