/*
 * Base for timer bars. CreatTimeInfo cancels running updates, stores the times, lets the subclass
 * derive LeftTime, then starts UptateBar every 0.2 s and UptateLabel every second, both at once.
 * Subclasses report progress through OnTick and OnOver, which raise OnEvtTick and OnEvtOver only
 * when something has subscribed.
 */
using System;
using UnityEngine;

public abstract class TimeBarBase : MonoBehaviour
{
    protected UISlider TimeSlider;

    protected UILabel TimeLable;

    protected float MaxTime;

    protected float CurTime;

    protected Int64 LeftTime;

    #region events
    public event UIntegerHandler OnEvtTick;
    public event VoidHandler OnEvtOver;


    #endregion

    protected virtual void Awake()
    {
        TimeSlider = gameObject.GetComponent<UISlider>();
        TimeLable = this.transform.FindChild("lbl_name").GetComponent<UILabel>();
    }    

    protected void OnTick(int tick)
    {
        if (null != OnEvtTick)
        {
            OnEvtTick(tick);
        }
    }

    protected void OnOver()
    {
        if (null != OnEvtOver)
        {
            OnEvtOver();
        }
    }

    public void OnDestroy()
    {
        this.Cancel();            
    }

    private void Cancel()
    {
        CancelUpdateBar();
        CancelUpdateLabel();
    }

    /// <summary>
    /// InvokeRepeating and CancelInvoke find the abstract methods by these strings, so renaming
    /// either method stops its updates or leaves them running after destroy.
    /// </summary>
    protected void CancelUpdateBar()
    {
        CancelInvoke("UptateBar");
    }

    protected void CancelUpdateLabel()
    {
        CancelInvoke("UptateLabel");
    }

    private void Execute()
    {        
        InvokeRepeating("UptateBar", 0, 0.2f);
        InvokeRepeating("UptateLabel", 0, 1);
    }

    public void CreatTimeInfo(float curTime, float maxTime)
    {
        Cancel();
        CurTime = curTime;
        MaxTime = maxTime;
        UpdateLeftTime();
        Execute();
    }

    protected abstract void UptateBar();

    protected abstract void UptateLabel();

    protected abstract void UpdateLeftTime();    
}
