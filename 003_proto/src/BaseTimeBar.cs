/// <summary>
/// Adds per-frame time counting to BaseBar. The constructor registers with GameMgr's update list
/// and Dispose removes it again. Update turns accumulated ticks into whole elapsed seconds on
/// PassSeds, then calls the subclass OnTick. TimeBarDone and BarShow events are matched to this bar
/// by BarId and forwarded to OnBarFinishedTrigger, OnUpdateProrgessbarData or OnUpdateProrgessbar.
/// </summary>
public abstract class BaseTimeBar : BaseBar, IUpdate
{
    private long _delta;
    private int _add;

    protected abstract void OnTick();

    protected abstract void OnBarFinishedTrigger();

    protected abstract void OnUpdateProrgessbarData(BaseBar bar);

    protected BaseTimeBar(int cityid, int seconds, int passSeconds)
        : base(cityid)
    {
        GameMgr.Instance.AddUpdate(this);
        Seconds = seconds;
        PassSeds = passSeconds;
    }

    public override void Dispose()
    {
        base.Dispose();
        GameMgr.Instance.RemoveUpdate(this);
    }

    protected virtual void OnReset()
    {

    }

    /// <summary>
    /// Fraction elapsed, clamped to 1, with a zero total giving 0; 90 of 360 gives 0.25.
    /// </summary>
    protected float CurSlider()
    {
        if (Seconds == 0)
        {
            return 0;
        }
        if (PassSeds >= Seconds)
        {
            return 1;
        }
        return (PassSeds * 1.0f) / Seconds;
    }

    /// <summary>
    /// Sets elapsed time from outside and redraws immediately, without waiting for Update.
    /// </summary>
    public void UpdateBarTime(int t)
    {
        PassSeds = t;
        OnTick();
    }

    public void Update(long deltaTime)
    {
        // Bars with no transform count time only for marches with an id, taking total and elapsed
        // from MarchBarInfo while Seconds is 0. All other bars discard their ticks.
        if (!Trans)
        {
            if (Type == TimeQueueType.March && MarchBarInfo.marchID > 0)
            {
                if (Seconds == 0)
                {
                    Seconds = MarchBarInfo.total_time;
                    PassSeds = Seconds - MarchBarInfo.left_time;
                }

                _delta += deltaTime;
                _add = (int)(_delta / DateTimeUtil.ONE_SECOND_TICKS);
                if (_add > 0)
                {
                    PassSeds += _add;
                    _delta = 0;
                }
            }
            else
            {
                _delta = 0;
            }
            return;
        }

        _delta += deltaTime;

        // Ticks keep accumulating until Show sets Inited, and they then count in the first
        // whole-second step.
        if (!Inited)
        {
            return ;
        }

        // Only whole seconds are added, and _delta is zeroed afterwards, so 1.5 seconds of ticks
        // adds 1 and drops the half second.
        _add = (int)(_delta / DateTimeUtil.ONE_SECOND_TICKS);

        if (_add > 0)
        {
            PassSeds += _add;
            
            // Overrunning the total zeroes both values and lets OnReset refill them before OnTick
            // redraws.
            if (PassSeds > Seconds)
            {
                PassSeds = 0;
                Seconds = 0;
                OnReset();
                OnTick(); //reset之后有可能对数值发生了改变，需要立即刷新。
            }
            else
            {
                OnTick();
            }
            _delta = 0;
        }
    }

    virtual protected void OnUpdateProrgessbar(BaseBar bar)
    {
 
    }

    protected override void AddEventListener()
    {
        EventMgr.Instance.AddEventListener<BaseBar>(CoreEvent.TimeBarDone, OnBarFinished);
        EventMgr.Instance.AddEventListener<BaseBar>(CoreEvent.BarShow, OnUpdateProgressBar);
    }
    protected override void RemoveEventListener()
    {
        EventMgr.Instance.RemoveEventListener<BaseBar>(CoreEvent.TimeBarDone, OnBarFinished);
        EventMgr.Instance.RemoveEventListener<BaseBar>(CoreEvent.BarShow, OnUpdateProgressBar);
    }

    protected virtual bool BarIsEquals(BaseBar bar)
    {
        return bar != null && bar.BarId == BarId;
    }

    private void OnUpdateProgressBar(CoreEvent<BaseBar> arg)
    {
        if (BarIsEquals(arg.Data))
        {
            OnUpdateProrgessbarData(arg.Data);
            if (Trans)
            {
                OnTick();
            }
        }
        else
        {
            OnUpdateProrgessbar(arg.Data);
        }
    }

    private void OnBarFinished(CoreEvent<BaseBar> arg)
    {
        if (BarIsEquals(arg.Data))
        {
            OnBarFinishedTrigger();
        }
    }
}
