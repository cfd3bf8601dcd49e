/*
 * Shows a slider and a seconds label for either elapsed progress or a countdown, driven by
 * InvokeRepeating: the bar updates every 0.2 s and the label every second. CreatTimeInfo cancels
 * any running updates before starting new ones, and OnDestroy cancels them too. The invoke names
 * are strings, so renaming a method silently stops it.
 */
using UnityEngine;

public class TimeBar : MonoBehaviour
{
    private UISlider _timeBar;
    private UILabel _timeLable;

    private float _mMaxTime;
    private float _mCurTime;
    int _lableSecValue;

    protected void Awake()
    {
        _timeBar = gameObject.GetComponent<UISlider>();        
        _timeLable = this.transform.FindChild("lbl_name").GetComponent<UILabel>();
    }

    public void OnDestroy()
    {
        CancelInvoke("CountdownUpdateBar");
        CancelInvoke("UptateBar");
        CancelInvoke("UptateLable");
    }

    /// <summary>
    /// 创建时间显示信息
    /// </summary>
    /// <param name="curTime">已经过去的时间</param>
    /// <param name="maxTime">要显示的时间</param>
    /// <param name="isCountdown">判断是要显示过去的时间还是剩余的时间</param>
    public void CreatTimeInfo(float curTime, float maxTime, bool isCountdown = false)
    {
        CancelInvoke("CountdownUpdateBar");
        CancelInvoke("UptateBar");
        CancelInvoke("UptateLable");
        // Example with curTime 30 and maxTime 100: the bar starts at 0.3. Counting up, the label
        // starts at 70; as a countdown it shows 30 and the bar drains instead.
        _timeBar.value = curTime / maxTime;
        _mCurTime = curTime;
        _mMaxTime = maxTime;
        int tmpSecValue;
        if (isCountdown)
        {
            tmpSecValue = (int) curTime;
            _lableSecValue = tmpSecValue;
            InvokeRepeating("CountdownUpdateBar", 0, 0.2f);
        }
        else
        {
            tmpSecValue = (int) (maxTime - curTime);
            _lableSecValue = tmpSecValue;
            InvokeRepeating("UptateBar", 0, 0.2f);
        }
        _timeLable.text = UIUsefulTool.FormatTimeStr(tmpSecValue);
        InvokeRepeating("UptateLable", 0, 1);
    }

    protected void UptateBar()
    {
        _timeBar.value = _mCurTime / _mMaxTime;
        _mCurTime += 0.2f;
        if (_mCurTime > _mMaxTime)
        {
            CancelInvoke("UptateBar");
        }
    }

    protected void CountdownUpdateBar()
    {
        _timeBar.value = _mCurTime / _mMaxTime;
        _mCurTime -= 0.2f;
        // The bar keeps running about two seconds past empty before it stops and requests the
        // alliance shop list.
        if (_mCurTime < -2)
        {
            CancelInvoke("CountdownUpdateBar");
            AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
        }
    }

    protected void UptateLable()
    {
        // Once below zero the label is clamped to 0, shown once more, and its updates stop.
        if (_lableSecValue < 0)
        {
            _lableSecValue = 0;
            CancelInvoke("UptateLable");
        }
        _timeLable.text = UIUsefulTool.FormatTimeStr(_lableSecValue);
        _lableSecValue--;
    }
}
