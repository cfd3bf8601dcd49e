/// <summary>
/// Delayed and repeating calls on top of TimerMgr. Each call returns the TimerMgr id, which
/// ClearTimer takes; ids that are not running (-1, 0, finished) are ignored.
/// </summary>
public static class TimerUtil
{
    public delegate void TimeoutDelegate();

    /// <summary>
    /// Calls action once, seconds from now.
    /// </summary>
    public static int SetCountdown(float seconds, TimeoutDelegate action)
    {
        if (action == null) return 0;
        return TimerMgr.Instance.AddTimer(() =>
        {
            action();
            return false;
        }, seconds);
    }

    /// <summary>
    /// Calls action now and then every interval seconds, times calls in all; a negative times
    /// repeats until ClearTimer.
    /// </summary>
    public static int SetCountdownRepeat(int times, float interval, TimeoutDelegate action)
    {
        return Repeat(times, 0, interval, action);
    }

    /// <summary>
    /// Calls action every interval seconds, the first call one interval from now, times calls in
    /// all; a negative times repeats until ClearTimer.
    /// </summary>
    public static int SetTimeoutRepeat(int times, float interval, TimeoutDelegate action)
    {
        return Repeat(times, interval, interval, action);
    }

    public static void ClearTimer(int timerId)
    {
        if (timerId > 0 && TimerMgr.Instance != null)
        {
            TimerMgr.Instance.RemoveTimer(timerId);
        }
    }

    private static int Repeat(int times, float delay, float interval, TimeoutDelegate action)
    {
        if (action == null || times == 0) return 0;
        int done = 0;
        return TimerMgr.Instance.AddTimer(() =>
        {
            action();
            done++;
            return times < 0 || done < times;
        }, delay, interval);
    }
}
