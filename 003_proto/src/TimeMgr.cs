/*
 * Ticks the current castle's resources once a second. StartCalCurCastleRes takes a snapshot of
 * DataMgr.CurCastleInfo, resets the counters, and starts both a one-second repeat of ResOutput and
 * a ten-second TimerMgr timer. ResOutput then advances each resource through its own counter and
 * raises UI events for the groups that changed. The instance registers itself as the static
 * Instance in Awake.
 */
using UnityEngine;

/// <summary>
/// 
/// 城内资源计算器
/// </summary>
public class TimeMgr : MonoBehaviour
{
    private static TimeMgr m_Instance;
    private UserCastleInfo calculate_city { get; set; }

    private int sedCount_Food;//秒数累计
    private int sedCount_Wood;//秒数累计
    private int sedCount_Stone;//秒数累计
    private int sedCount_Sliver;//秒数累计
    private int sedCount_Iron;//秒数累计
    private int sedCount_Magic;//秒数累计
    private int sedCount_Popu;//秒数累计
    private int sedCount_Culture;//秒数累计
    private int sedCount_Hero;      //秒数累计
    private int needRefresh;	//来占用bool  0 代表不需要刷新  数字代表谁需要更新
    private int sedCount_OutputGold;//秒数累计
    private int sedCount_OutputPopulation;//秒数累计
    private int outTimer = -1;

    void Awake()
    {
        m_Instance = this;
    }

    public static TimeMgr Instance
    {
        get { return m_Instance;  }
    }

    /// <summary>
    /// 计算资源
    /// </summary>
    public void StartCalCurCastleRes()
    {
        // Cancelling the repeat and removing the old timer first keeps a restart from running two
        // schedules at once.
        CancelInvoke("ResOutput");
        if (outTimer>0)
        {
            TimerMgr.Instance.RemoveTimer(outTimer);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(CoreEvent.ChatChange, 3));

        calculate_city = DataMgr.CurCastleInfo;

        if (calculate_city != null)
        {
            // Only these counters restart at 1; population, culture and the two output counters
            // keep their previous values.
            sedCount_Food = 1;
            sedCount_Wood = 1;
            sedCount_Stone = 1;
            sedCount_Sliver = 1;
            sedCount_Iron = 1;
            sedCount_Magic = 1;
            sedCount_Hero = 1;
            // Fires first after 10 seconds and then every 10 seconds. Returning false once the
            // snapshot is null makes TimerMgr drop the timer.
            outTimer = TimerMgr.Instance.AddTimer(() =>
            {
                if (calculate_city == null)
                {
                    
                    return false;
                }
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(CoreEvent.ChatChange, 4));
                return true;
            }, 10f, 10f);
            InvokeRepeating("ResOutput", 0, 1f);
        }
    }

    void ResOutput()
    {
        if (calculate_city == null)
        {
            return;
        }

        // Each ResCalcuate takes its counter by ref and returns true when a refresh is needed. The
        // food-to-silver chain sums these results into one ChatChange event. Each
        // CalculationOutputNum runs before the next resource's own ResCalcuate, and every link is
        // passed food's OutputNum as the base.
        needRefresh += calculate_city.Res_food.ResCalcuate(ref sedCount_Food) ? 1 : 0;
        CalculationOutputNum(ref calculate_city.Res_food, ref calculate_city.Res_wood, calculate_city.Res_food.OutputNum);

        needRefresh += calculate_city.Res_wood.ResCalcuate(ref sedCount_Wood) ? 1 : 0;
        CalculationOutputNum(ref calculate_city.Res_wood, ref calculate_city.Res_stone, calculate_city.Res_food.OutputNum);

        needRefresh += calculate_city.Res_stone.ResCalcuate(ref sedCount_Stone) ? 1 : 0;
        CalculationOutputNum(ref calculate_city.Res_stone, ref calculate_city.Res_iron, calculate_city.Res_food.OutputNum);

        needRefresh += calculate_city.Res_iron.ResCalcuate(ref sedCount_Iron) ? 1 : 0;
        CalculationOutputNum(ref calculate_city.Res_iron, ref calculate_city.Res_sliver, calculate_city.Res_food.OutputNum);


        needRefresh += calculate_city.Res_sliver.ResCalcuate(ref sedCount_Sliver) ? 1 : 0;
        if (needRefresh > 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(CoreEvent.ChatChange, 3));
        }

        needRefresh = 0;

        needRefresh += calculate_city.Res_magic.ResCalcuate_Magic(ref sedCount_Magic) ? 1 : 0;
        if (needRefresh > 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(CoreEvent.Meterial_Correct, 0));            
        }
        needRefresh = 0;

        needRefresh += calculate_city.Res_popu.ResCalcuate(ref sedCount_Popu) ? 1 : 0;
        if (needRefresh > 0)
        {
            // Reads the castle again from DataMgr rather than using the snapshot. The population
            // event is sent only below castle level 21.
            UserCastleInfo info = DataMgr.CurCastleInfo;  
            if (info.Level < 21)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(CoreEvent.TOP_POPU_CHANGE, 1));
            }
        }
        needRefresh = 0;

        needRefresh += calculate_city.Res_culture.ResCalcuate(ref sedCount_Culture) ? 1 : 0;
        if (needRefresh > 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(CoreEvent.HERO_REFRESH, 1));
        }
        needRefresh = 0;

        needRefresh += calculate_city.Res_OutputGold.ResCalcuate(ref sedCount_OutputGold) ? 1 : 0;
        if (needRefresh > 0)
        {
            needRefresh = 0;
        }
        needRefresh += calculate_city.Res_OutputPopulation.ResCalcuate(ref sedCount_OutputPopulation) ? 1 : 0;
        if (needRefresh > 0)
        {
            needRefresh = 0;
        }

        // The hero point counter advances every tick, but its result raises no event.
        DataMgr.Instance.UserData.HeroPoint.ResCalcuate(ref sedCount_Hero);
    }


    /// <summary>
    /// 计算资源出产。上级没被掠夺，下级
    /// </summary>
    /// <param name="preResourceData">The pre resource data.</param>
    /// <param name="CurResourceData">The current resource data.</param>
    /// <param name="resFoodoutNum">The resource food out number.</param>
    void CalculationOutputNum(ref ResourceData preResourceData, ref ResourceData CurResourceData, int resFoodoutNum)
    {
        // The next resource gets a base output only when the previous one is at or under its
        // protected amount and the next one is above its own. Example: food 800 with protect 1000
        // and wood 1500 with protect 1000 give wood the passed number; wood at 900 gets 0. Passing
        // by ref lets the write land in the castle's field even if ResourceData is a value type.
        if (preResourceData.ProtectNum >= preResourceData.CurrentNum && CurResourceData.CurrentNum > CurResourceData.ProtectNum)
        {
            CurResourceData.OutBaseNum = resFoodoutNum;
        }
        else
        {
            CurResourceData.OutBaseNum = 0;
        }
    }

    /// <summary>
    /// Stops only the one-second repeat; the ten-second timer stays registered.
    /// </summary>
    public void StopCalCastleRes()
    {
        CancelInvoke("ResOutput");
    }
}
