/*
 * Runs callbacks on a delay, an interval or a duration, driven each frame by Update. Times are
 * kept as unsigned counts of 1/100000 second. A callback that returns false removes its own timer,
 * so callers need not keep and delete ids. AddTimer hands out increasing integer ids starting at
 * 2, and RemoveTimer deletes by id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通过action和float 返回true or false 来执行对应的事件  细节：避免手动delete和timer之间的耦合出现
/// </summary>
public class TimerMgr : MonoBehaviour
{
    /// <summary>
    /// Because this is a struct, each change made in Update is on a copy and must be written back
    /// into the dictionary.
    /// </summary>
    struct TimerInfo
    {
        public ulong delayed;
        public ulong interval;
        public ulong duration;
        public ulong time;
        public ulong count;
        public Func<bool> action;
    }

	private Dictionary<int, TimerInfo> timerDictionary;
	private List<int> timerInts;
	private static TimerMgr m_Instance;
    private int count = 0;
    /// <summary>
    /// 计时器数量
    /// </summary>
    public int TimerCount;

	void Awake()
	{
		m_Instance = this;
        count = 1;
		timerDictionary = new Dictionary<int, TimerInfo>();
	}
	public static TimerMgr Instance {
		get { return m_Instance; }
	}
	// Update is called once per frame--控制函数运行量
	protected void Update()
    {
        // The keys are copied so that callbacks can add or remove timers without changing the
        // collection being looped over.
        timerInts = new List<int>(timerDictionary.Keys);
        for (int i = 0; i < timerInts.Count; i++)
        {
            // Just for safe. Cannot delete an object in that way.
            //细节在于避免删除以后可能出现的事件
            //做一次遍历，且取出当前的字典
            if (!timerDictionary.ContainsKey(timerInts[i]))
            {
                continue;
            }
            //取出key对应的timer信息
            TimerInfo info = timerDictionary[timerInts[i]];
            //达到延迟时间或者遍历时间
            if (info.time >= info.delayed)
            {
                //无间隔 或 首次执行   或运行时间减去延迟大于等于interval*（count-1）
                if (info.interval == 0 || info.count == 1 || (info.interval != 0 && info.time - info.delayed >= info.interval * (info.count - 1)))
                {
                    bool yes = info.action();
                    if (!yes)
                    {
                        RemoveTimer(timerInts[i]);
                        continue;
                    }
                    // The callback may have removed its own timer. Skipping here keeps the
                    // write-back below from adding it again.
                    if (!timerDictionary.ContainsKey(timerInts[i]))
                    {
                        continue;
                    }
                    if (info.interval != 0)
                    {
                        info.count++;
                    }
                }
            }
            if (info.duration != 0 && info.time >= info.duration)
            {
                RemoveTimer(timerInts[i]);
            }
            else
            {
                // Time starts at 0, so a zero delay fires on the first Update. A duration timer is
                // removed on the first frame its time reaches the duration.
                info.time += (ulong)(Time.deltaTime * 100000f);
                timerDictionary[timerInts[i]] = info;
            }
        }

    }
    //第一次开始时间
    //t总是相对时间
	public int AddTimer (Func<bool> action, float delayed = 0, float interval = 0, float duration = 0)
    {
		if (action == null)
        {
            return 0;
		}
		count++;
        
		TimerInfo el = new TimerInfo { delayed = (ulong)(delayed * 100000f), duration = (ulong)(duration * 100000f), 
            interval = (ulong)(interval * 100000f), count = 1, action = action };
		timerDictionary[count] = el;
        //去查看timer数量
	    TimerCount = timerDictionary.Count;
		return count;
	}
    /// <summary>
    /// 根据timerId进行删除
    /// </summary>
    /// <param name="timerId"></param>
	public void RemoveTimer (int timerId)
	{
		if (timerDictionary.ContainsKey(timerId))
        {
			timerDictionary.Remove(timerId);
		}
	    TimerCount = timerDictionary.Count;
	}

}
