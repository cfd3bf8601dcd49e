/*
 * Drives a label countdown from the shared TickMgr gift-bag tick, with Awake hooking Tick onto
 * GiftBagTick and OnDestroy unhooking it. Each tick finds the activity item with a matching Id,
 * copies its Tick into Ticks, shows it formatted and reports it through OnTick.
 */
using System;
using UnityEngine;

public class UITimer : MonoBehaviour
{
    private UILabel lbl;

    internal int Id;
    /// <summary>
    /// Keeps the previous tick's value, so a negative item Tick removes the component one tick
    /// later.
    /// </summary>
    private int Ticks;
    internal Action<int> OnTick;

    void Awake()
    {
        lbl = this.GetComponent<UILabel>();
        TickMgr.Instance.GiftBagTick += Tick;
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        // Unhooks only while TickMgr.Instance still tests true at teardown.
        if (TickMgr.Instance)
        {
            TickMgr.Instance.GiftBagTick -= Tick;
        }
    }

    private int _index;

    private void Tick()
    {
        if (Ticks < 0)
        {
            this.DestroyComponent();
            return;
        }
        // Reset so a missing item yields 0, which the fallback at the end displays.
        Ticks = 0;
        _index = TickMgr.Instance.ActivityItems.FindIndex(item => item.Id == Id);
        if (_index > -1)
        {
            Ticks = TickMgr.Instance.ActivityItems[_index].Tick;
            var limit = TickMgr.Instance.ActivityItems[_index].Limit;
            // A positive Limit appends the shop_15 text, filled with the limit, after the time.
            if (limit > 0)
            {
                lbl.text = string.Format("{0}   {1}",
                    UIUsefulTool.FormatTimeStr(Ticks),
                    string.Format(I18N.T("shop_15"), limit)
                    );
            }
            else
            {
                lbl.text = UIUsefulTool.FormatTimeStr(Ticks);
            }
        }
        if (OnTick != null)
        {
            OnTick(Ticks);
        }
        if (_index < 0)
        {
            lbl.text = UIUsefulTool.FormatTimeStr(Ticks);
        }
    }
}
