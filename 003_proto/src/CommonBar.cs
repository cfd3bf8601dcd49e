/*
 * Implements a placeholder bar for a caller-chosen queue type: empty title, text and tip, a full
 * slider, Check mode and no event handlers. Its only behavior is a counting timer. Tick replaces
 * any running timer with one whose callback increments PassSeds each time it fires, and returns
 * false once PassSeds reaches a positive Seconds. Dispose removes that timer before the base
 * cleanup runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommonBar : BaseBar {
    TimeQueueType _type;
    /// <summary>
    /// Id of the running TimerMgr timer, or 0 when there is none; ClearTimer treats 0 as nothing to
    /// remove.
    /// </summary>
    int _timerId;
    public CommonBar(TimeQueueType type, int cityid)
        : base(cityid) {
            _type = type;
    }
    protected override string BarContent {
        get {
            return string.Empty;
        }
    }

    public override string TipContent {
        get {
            return string.Empty;
        }
    }
    public override int BuyOrUseId {
        get {
            return 0;
        }
    }
    public override List<CityBuildInfo> BuildInfos {
        get {
            return null;
        }
    }

    protected override float CurSliderValue {
        get {
            return 1f;
        }
    }
    protected override string BarTitle {
        get {
            return string.Empty;
        }
    }
    public override TimeQueueType Type {
        get {
            return _type;
        }
    }

    public override BarCategory Category {
        get {
            return BarCategory.Unknown;
        }
    }

    public override string Tips {
        get {
            return string.Empty;
        }
    }
    public override int Order {
        get {
            return 1;
        }
    }
    protected override string StrFirstIconSprite {
        get {
            return string.Empty;
        }
    }
    protected override bool BeShowEffect {
        get {
            return false;
        }
    }

    public override TimeBarMode BarMode {
        get {
            return TimeBarMode.Check;
        }
    }

    protected override void DoCheckBarDone() {
    }
    protected override void AddEventListener() {
    }
    protected override void RemoveEventListener() {
    }
    public override void Dispose() {
        ClearTimer();
        base.Dispose();
    }

    /// <summary>
    /// Resetting _timerId to 0 after removal means a later call, such as Dispose after Tick, does
    /// not remove the same id a second time.
    /// </summary>
    void ClearTimer() {
        if (_timerId > 0) {
            TimerMgr.Instance.RemoveTimer(_timerId);
            _timerId = 0;
        }
    }

    /// <summary>
    /// Clearing first keeps at most one counting timer per bar, so repeated Tick calls cannot make
    /// PassSeds advance several times per firing.
    /// </summary>
    public void Tick() {
        ClearTimer();
        _timerId = TimerMgr.Instance.AddTimer(() => {
            // With Seconds at 0 the first test fails, so PassSeds keeps growing with no stop. With
            // Seconds 5, the callback returns false once PassSeds reaches 5.
            if (Seconds > 0 && PassSeds >= Seconds) {
                return false;
            }
            PassSeds++;
            return true;
        }, 0f, 1f, 0f);
    }
}
