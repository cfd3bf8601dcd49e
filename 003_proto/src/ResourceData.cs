/*
 * Keeps one resource type's current amount, storage cap, hourly output, protected floor and
 * consumption, and moves the amount forward tick by tick. The ResCalcuate methods turn an hourly
 * rate into the amount earned over timeNum seconds. They add whole units only once at least one is
 * due, keep the result within the cap or floor, and pass the reset or grown second count back
 * through ref. UpdateResNum sets the values they read. The ToFullNeedSeconds methods estimate the
 * time left until the cap.
 */
using UnityEngine;
using System;

public class ResourceData
{
    public int OutBaseNum;
    public int last_update_time;
    public int WorkShopOutput;
    public int WorkshopUpdateTime;

    private MagicWorkshopRes _magicWorkshopRes;

    public ResourceData(int type)
    {
        this.Type = type;
    }


    /// <summary>
    /// 资源最新值
    /// </summary>
    public long CurrentNum
    {
        get;
        private set;
    }
    /// <summary>
    /// 存储量
    /// </summary>
    public long StoreNum
    {
        get;
        private set;
    }
    /// <summary>
    /// 产出值
    /// </summary>
    public int OutputNum
    {
        get;
        private set;
    }
    /// <summary>
    /// 保护量
    /// </summary>
    public int ProtectNum
    {
        get;
        private set;
    }
    /// <summary>
    /// 消耗值
    /// </summary>
    public int ExpendNum { get; private set; }

    /// <summary>
    /// 类型
    /// </summary>
    public int Type
    {
        get;
        private set;
    }

    public MagicWorkshopRes WorkshopRes
    {
        get
        {
            // Built on first read with this resource's Type and a reference back to this instance;
            // later reads return the same object.
            if (_magicWorkshopRes == null)
            {
                _magicWorkshopRes = new MagicWorkshopRes(Type, this);
            }

            return _magicWorkshopRes;
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void UpdateResNum(long curNum, int outNum, long storeNum, int protNum, int expendNum = 0)
    {
        // Overwrites all five values at once, and the growth and fill-time methods read them.
        // ExpendNum becomes 0 when the caller leaves it out.
        this.CurrentNum = curNum;
        this.OutputNum = outNum;
        this.StoreNum = storeNum;
        this.ProtectNum = protNum;
        this.ExpendNum = expendNum;
    }

    /// <summary>
    /// 个别资源增长计算
    /// </summary>
    public bool ResCalcuate(ref int timeNum)
    {
        bool change = false;

        // Hourly rate times the seconds gathered in timeNum. Example: OutputNum 1800, OutBaseNum 0
        // and timeNum 1 give 0.5, so timeNum rises to 2; the next call gives 1.0 and adds one
        // unit.
        float res = (this.OutputNum + OutBaseNum) / 3600f * timeNum;

        if (res == 0f)
        {
            timeNum = 1;
        }
        else if (res > 0f)
        {
            if (res >= 1)
            {
                if (CurrentNum >= StoreNum)
                {
                    timeNum = 1;
                }
                else
                {
                    // Limits the gain to the room left: Current 998, Store 1000 and res 5 give res
                    // 2.
                    res = StoreNum - CurrentNum <= res ? StoreNum - CurrentNum : res;
                    // The floor drops the fraction: res 1.7 adds 1 and timeNum resets, so the 0.7
                    // is not carried forward.
                    CurrentNum += Mathf.FloorToInt(res);
                    if (CurrentNum > StoreNum)
                    {
                        CurrentNum = StoreNum;
                    }

                    timeNum = 1;
                    change = true;
                }
            }
            else
            {
                // Below one whole unit nothing is added, and the counter grows so the next call
                // covers one more second; this works only if the caller passes the same variable
                // each time.
                timeNum += 1;
            }
        }
        else if (res < 0f)
        {
            if (res <= -1)
            {
                if (CurrentNum == 0)
                {
                    timeNum = 1;
                }
                else if (CurrentNum > ProtectNum)
                {
                    // Limits the loss so the amount stops at ProtectNum: Current 100, Protect 80
                    // and res -30 give 20 <= 30, so res becomes -20 and Current ends at 80.
                    res = CurrentNum - ProtectNum <= -res ? ProtectNum - CurrentNum : res;
                    CurrentNum += Mathf.CeilToInt(res);
                    if (CurrentNum < ProtectNum)
                    {
                        CurrentNum = ProtectNum;
                    }

                    timeNum = 1;
                    change = true;
                }
                else if (CurrentNum <= ProtectNum)
                {
                    timeNum = 1;
                    change = true;
                }
            }
            else
            {
                timeNum += 1;
            }
        }

        return change;
    }

    public bool ResCalcuate_Magic(ref int timeNum)
    {
        bool change = false;

        // OutputNum is divided by 100 in integer arithmetic before ExpendNum is added: OutputNum
        // 250 and ExpendNum -1 give 2 - 1 = 1 per hour.
        float res = (this.OutputNum / 100 + ExpendNum) / 3600f * timeNum;

        if (res == 0f)
        {
            timeNum = 1;
        }
        else if (res > 0f)
        {
            if (res >= 1)
            {
                if (CurrentNum >= StoreNum)
                {
                    timeNum = 1;
                }
                else
                {
                    res = (StoreNum - CurrentNum <= res) ? StoreNum - CurrentNum : res;
                    CurrentNum += Mathf.FloorToInt(res);
                    timeNum = 1;
                    change = true;
                }
            }
            else
            {
                timeNum += 1;
            }
        }
        else if (res < 0f)
        {
            if (res <= -1)
            {
                if (CurrentNum == 0)
                {
                    timeNum = 1;
                }
                else
                {
                    // Here the loss is floored at zero rather than at ProtectNum.
                    CurrentNum += Mathf.CeilToInt(res);
                    if (CurrentNum < 0)
                    {
                        CurrentNum = 0;
                    }

                    timeNum = 1;
                    change = true;
                }
            }
            else
            {
                timeNum += 1;
            }
        }

        return change;
    }

    /// <summary>
    /// 计算现在到存储上限的秒数
    /// </summary>
    public int ToFullNeedSeconds()
    {
        int res = 0;
        if (CurrentNum < StoreNum)
        {
            // The divisor is the net hourly rate turned into a per-second rate. A net rate of zero
            // or less never fills the store, so the result then stays 0.
            if (OutputNum + ExpendNum > 0)
                res = (int)((StoreNum - CurrentNum) / ((OutputNum + ExpendNum) / 3600f));
        }

        return res;
    }

    /// <summary>
    /// 计算现在到存储上限的秒数
    /// </summary>
    public int ToFullNeedSeconds_Magic()
    {
        int res = 0;
        if (CurrentNum < StoreNum)
        {
            // Here the division by 100 is done in float, so an OutputNum of 250 counts as 2.5 per
            // hour.
            if (OutputNum / 100.0f + ExpendNum > 0f)
                res = (int)((StoreNum - CurrentNum) / ((OutputNum / 100.0f + ExpendNum) / 3600f));

            // Subtracts the seconds passed since last_update_time from the fill time and clamps
            // the result at 0. Example: 1000 missing units at 3600 per hour take 1000 s, and 300 s
            // already passed leave 700.
            DateTime current = DateTimeUtil.GetCurrentServerUTCTime();
            TimeSpan t = current - DateTimeUtil.GetServerTime(last_update_time.ToString());
            res -= (int)t.TotalSeconds;

            if (res < 0)
                res = 0;
        }

        return res;
    }
}
