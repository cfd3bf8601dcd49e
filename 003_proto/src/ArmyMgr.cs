/*
 * Moves one march unit along its path of timed legs and handles what happens when it arrives. Init
 * stores the march id and calls UpdateInfo, which rebuilds timing from the march's marchinfo entry
 * in DataMgr and starts the StartMove coroutine for the current leg. Each finished leg advances
 * cur_Speedlist_count and starts the next leg through DoStartMove. While moving, the unit writes
 * the remaining time back into that same marchinfo entry. On arrival, execute_Task hands off to
 * execute_by_type, which either removes the army at once or, after a fight, waits 8 seconds in
 * ShowMarch and then swaps in the other army.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ArmyMgr : MonoBehaviour
{
    //所到部队与行军的距离
    private const float distance = 5f;

    #region 公有
    /// <summary>
    /// Set in Init and passed to change_road_speed and Delete_RoadArmy; when the last leg ends,
    /// true leaves the army in place and false removes it.
    /// </summary>
    public bool isGotoTarget = false;
    //组件
    private MarchTouch _touch;
    #endregion

    #region 私有
    private int marchid;
    /// <summary>
    /// All leg timing is measured from ts. It is reset only in UpdateInfo, not when one leg chains
    /// into the next, so cur_lefttime is always an offset from this moment.
    /// </summary>
    private float ts; //开始时间
    private int passed;//已经经过的时间
    /// <summary>
    /// Sum of marh_time over the legs before the current one.
    /// </summary>
    private int total_pre;//已经走过的时间

    private int totaltime;
    /// <summary>
    /// Raised by Arrive so that StartMove's loop stops and no further leg is chained.
    /// </summary>
    private bool isBreakCoroutine = false;//终止行军序列
    /// <summary>
    /// Seconds from ts to the end of the current leg.
    /// </summary>
    private int cur_lefttime;
    //当前行军是否在走回程路了
    private bool isOver = false;
    private Vctor2 src;
    private Vctor2 target;
    private March_EventType mEvent;
    //最大边界值
    float ZZ = 40000;
    //当前路段的位置
    Vector3 cPos = new Vector3();
    //当前路段位置的起始点和目标点
    Vector2 cur_start = new Vector2();
    /// <summary>
    /// cur_start and cur_end hold the current leg's path endpoints, set at the start of each
    /// StartMove; cPos is a shared buffer written by both GetCurmarchPos and GetTargetPos.
    /// </summary>
    Vector2 cur_end = new Vector2();
    #endregion

    #region 属性
    public MarchTouch Touch { get { return _touch; } }
    #endregion

    void Awake()
    {
        // If the MarchCollider child or its MarchTouch is missing, an error is logged and _touch
        // stays null, so Touch returns null and SetTargetPos does nothing.
        Transform transform = base.transform.FindChild("MarchCollider");
        if (transform == null)
        {
            Log.E("Army模型中不包含MarchCollider");
            return;
        }
        _touch = transform.GetComponent<MarchTouch>();
        if (_touch == null)
        {
            Log.E("MarchCollider中不包含MarchTouch组件");
            return;
        }
    }

    #region 私有行军函数
    /// <summary>
    /// 初始化行军单位
    /// </summary>
    /// <param name="id"></param>
    public void Init(int id,bool isGo)
    {

        //1 初始化行军队列
        marchid = id;
        //2 是否前往目标
        isGotoTarget = isGo;
        //初始化部队位置
        cPos.y = 150.5f;
        // UpdateInfo must run after marchid is set, because it reads the march entry by that id.
        UpdateInfo();
    }

    /// <summary>
    /// Starts leg num only if it exists in Speedlist. The road speed becomes three times the leg
    /// speed, and cur_lefttime is the leg's end counted from ts. With legs of 10 and 20 seconds,
    /// passed 15 and num 1, total_pre is 10, so cur_lefttime is 20 + 10 - 15 = 15.
    /// </summary>
    private void DoStartMove(int num)
    {
        if (num < DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist.Count)
        {
            KindomSceneMgr.Instance.change_road_speed(marchid, DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[num].march_speed*3, isGotoTarget);
            cur_lefttime = DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[num].marh_time + total_pre - passed;
            StartCoroutine(StartMove(num));
        }
    }

    /// <summary>
    /// 跟新信息
    /// </summary>
    public void UpdateInfo()
    {
        // Any running leg coroutine is stopped so it does not chain into the next leg; the break
        // flag is lowered again before the new leg starts.
        StopAllCoroutines();
        isBreakCoroutine = true;

        // passed is how far into the whole march the stored left_time puts the unit; for example,
        // total_time 30 and left_time 15 give passed 15.
        totaltime = DataMgr.Instance.marchingInfoDictionary[marchid].total_time;
        passed = totaltime - DataMgr.Instance.marchingInfoDictionary[marchid].left_time;
        ts = Time.time;
        total_pre = 0;
        // Only the legs before the current index are summed, which gives the time at which the
        // current leg began.
        for (int i = 0; i < DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count; i++)
        {
            total_pre += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[i].marh_time;
        }

        isBreakCoroutine = false;
        DoStartMove(DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count);
    }

    /// <summary>
    /// 强制到达目的地
    /// </summary>
    public void Arrive()
    {
        // Raising the flag ends StartMove's loop on its next frame without chaining another leg.
        // Half a second later the unit is snapped to the land position of the march target, read
        // from DataMgr at that moment.
        isBreakCoroutine = true;
        TimerMgr.Instance.AddTimer(() =>
        {
            var march = DataMgr.Instance.marchingInfoDictionary[marchid];
            transform.position = KindomSceneMgr.Instance.GetLandPositionByXY(march.Target);
            return false;
        }, 0.5f);
    }

    /// <summary>
    /// 到达目标时的距离
    /// </summary>
    /// <returns></returns>
    private Vector3 GetTargetPos()
    {
        // Returns the point 5 units (distance) from the first path position toward the second,
        // written into the shared cPos; the path needs at least two positions.
        var pos_list = DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist;
        var start = pos_list[0];
        var dir = (pos_list[1] - pos_list[0]).normalized;
        start = start + dir * distance;
        cPos.x = start.x;
        cPos.z = start.y;
        cPos.y = 150.5f;
        return cPos;
    }

    /// <summary>
    /// 开始行军,num为走完的路段数，从0开始走
    /// </summary>
    /// <returns></returns>
    IEnumerator StartMove(int cur_count_)
    {
        // Each leg needs positions cur_count_ and cur_count_ + 1, so a null list or a Count of
        // cur_count_ + 1 or less ends the coroutine.
        if (DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist == null
            || DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist.Count < cur_count_
            || DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist.Count <= (cur_count_+1))
        {
            Log.E("行军坐标不正确");
            yield break;
        }

        cur_start = new Vector2(DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist[cur_count_].x, DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist[cur_count_].y);
        cur_end = new Vector2(DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist[cur_count_ + 1].x, DataMgr.Instance.marchingInfoDictionary[marchid].Positionlist[cur_count_ + 1].y);
        // Runs once per frame until the leg's remaining time reaches zero, the march entry is
        // removed or the break flag is raised. left_time is rewritten as whole seconds left in the
        // whole march; for example, totaltime 30, passed 15 and 4.6 s since ts give 30 -
        // floor(19.6) = 11.
        while ((cur_lefttime - (Time.time - ts)) > 0 && DataMgr.Instance.marchingInfoDictionary.ContainsKey(marchid) && isBreakCoroutine == false)
        {
            transform.position = GetCurmarchPos(cur_count_, (cur_lefttime - (Time.time - ts)));
            DataMgr.Instance.marchingInfoDictionary[marchid].left_time = (totaltime - Mathf.FloorToInt(Time.time - ts + passed));

            yield return null;
        }
        Log.I(this.GetType().Name, "当前路段行走完毕");
        if (isBreakCoroutine == false && DataMgr.Instance.marchingInfoDictionary.ContainsKey(marchid))
        {
            // A leg that ends with at most one second left in the whole march counts as the end of
            // the route.
            if (DataMgr.Instance.marchingInfoDictionary[marchid].left_time <= 1)
            {
                if (isGotoTarget)
                {
                    //路段行走完毕
                }
                else
                {
                    KindomSceneMgr.Instance.Delete_RoadArmy(marchid, isGotoTarget);
                }
            }
            else
            {
                // Otherwise the leg index and total_pre advance and the next leg starts with the
                // same ts, so its cur_lefttime continues from where this one ended.
                DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count++;
                total_pre += DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[cur_count_].marh_time;
                DoStartMove(DataMgr.Instance.marchingInfoDictionary[marchid].cur_Speedlist_count);
            }
        }

        yield return null;
    }

    /// <summary>
    /// 检测距离
    /// </summary>
    /// <param name="vec"></param>
    /// <returns></returns>
    private bool TooFarAway(Vector3 vec)
    {
        // Measures against where the unit currently stands, not against the leg endpoints.
        return Vector3.Distance(vec, transform.position) >= distance;
    }
    /// <summary>
    /// 获取当前行走位置
    /// </summary>
    /// <param name="cur_count"></param>
    /// <param name="leftTime_"></param>
    /// <returns></returns>
    private Vector3 GetCurmarchPos(int cur_count, float leftTime_)
    {
        // Progress is 1 - leftTime_ / leg time, which Lerp clamps to the range 0 to 1. For
        // example, a 20-second leg with 10.4 seconds left is 0.48 of the way from cur_start to
        // cur_end. Path y maps to world z.
        cPos.x = Mathf.Lerp(cur_start.x, cur_end.x, 1 - (leftTime_ / DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[cur_count].marh_time));
        cPos.z = Mathf.Lerp(cur_start.y, cur_end.y, 1 - (leftTime_ / DataMgr.Instance.marchingInfoDictionary[marchid].Speedlist[cur_count].marh_time));
        cPos.y = 150.5f;
        // After a fight (isOver), a computed point 5 or more units from the unit's current
        // position is replaced by the point near the path start from GetTargetPos.
        if (isOver && TooFarAway(cPos))
        {
            return GetTargetPos();
        }
        else if (cPos.x >= -1 * ZZ && cPos.x <= ZZ)
        {
            // Reached only when x lies within ±ZZ (40000).
            return cPos;
        }
        else
        {
            // An x outside that range puts the unit at the leg's end point.
            return new Vector3(cur_end.x, 150.5f, cur_end.y);
        }


    }
    #endregion

    #region 执行任务
    /// <summary>
    /// Attack, allDie and Monster_die events count as a fight. Listeners are notified, a hero_back
    /// march sets the monster to Attack, isOver is set and this march's road is removed. Every
    /// other event takes the non-fight path in execute_by_type.
    /// </summary>
    public void execute_Task()
    {
        //攻情情况通知UI
        if (DataMgr.Instance.marchingInfoDictionary[marchid].march_event == March_EventType.attack || DataMgr.Instance.marchingInfoDictionary[marchid].march_event == March_EventType.allDie || DataMgr.Instance.marchingInfoDictionary[marchid].march_event == March_EventType.Monster_die)
        {
            marchinfo _Vm = DataMgr.Instance.marchingInfoDictionary[marchid];
            //战斗时的行军队列的变化
            EventSysteam.RaiseMarchStartAttack(_Vm);
            if (_Vm.MType == march_Type.hero_back)
            {
                KindomSceneMgr.Instance.Update_Monster_State(_Vm.Source, _Vm.Target, "Attack");
            }
            isOver = true;
            execute_by_type(true);
            KindomSceneMgr.Instance.Delete_WalkRoad(marchid);
        }
        else
        {
            execute_by_type(false);
        }

    }
    /// <summary>
    /// Shares the monster-death report with ShowMarch. Whichever runs first sets the monster at src
    /// to Dead and clears mEvent, so the other does not report it again.
    /// </summary>
    void OnDestroy()
    {
        Log.I("march", "ArmyMgr UnityEngineExtends.DestroyObj,marchId:{0},mEvent:{1}", marchid, mEvent);
        if (mEvent == March_EventType.Monster_die)
        {
            KindomSceneMgr.Instance.Update_Monster_State(src,target,"Dead");
            mEvent = March_EventType.Do_nothing;
        }

    }
    /// <summary>
    /// In the fight path the march entry may already be gone, so the method returns early rather
    /// than reading it.
    /// </summary>
    void execute_by_type(bool isAttack)
    {
        Log.I("march", "execute_by_type isAttack:{0}", isAttack);

        //考虑到is_mass消息为直接为0而不是先返回1，再返回0的情况，增加以下判断
        if (isAttack && !DataMgr.Instance.marchingInfoDictionary.ContainsKey(marchid))
        {
            Log.ETag("march", "部队全军覆没了，数据在NetUsefulTool.Update_march_event被删除");
            return;
        }

        marchinfo _Vm = DataMgr.Instance.marchingInfoDictionary[marchid];

        if (isAttack == false)
        {
            //单位行走属于阻塞类型，在这完成后就该删除行军队列了
            Log.DTag("march", "删除行军队列");
            KindomSceneMgr.Instance.Delete_RoadArmy(marchid, true);
        }
        else
        {
            //情况二：开始战斗，暂停8秒，8秒后进入战斗回城状态
            //播放战斗动画，释放技能，转到下一个状态
            Log.DTag("march", "播放战斗动画,暂停8秒，8秒后删除行军队列,并创建激活返回队列");
            // Event, source and target are copied now because ShowMarch and OnDestroy use them
            // later, when the march entry may be gone.
            mEvent = _Vm.march_event;
            src = _Vm.Source;
            target = _Vm.Target;
            Invoke("ShowMarch", 8f);
        }

        // The type-specific marker is placed in both paths. The other army is activated here only
        // for a march that is neither in a fight nor of one of the three stay types.
        if (_Vm.MType == march_Type.station_stay)
        {
            Log.DTag("march", "放置行军帐篷");
            KindomSceneMgr.Instance.Set_marching_Camp(_Vm.Target, _Vm.marchID, false);
        }
        else if (_Vm.MType == march_Type.resource_stay)
        {
            //行军队列到达之后就消失
            Log.DTag("march", "放置资源标签");
            KindomSceneMgr.Instance.Set_Resource_Tag(_Vm.Target, _Vm.UserID,_Vm.league_id, marchid);
        }
        else if (_Vm.MType == march_Type.excavate_relic_stay)
        {
            Log.DTag("march", "搬运圣物");
            Vctor2 _Vctor2 = _Vm.Target;
            // Without building data for the target tile the method ends; the icon also needs a
            // loaded land object with a UI object.
            if (!DataMgr.Instance.LandBuildingInfo.ContainsKey(_Vctor2))
            {
                return;
            }
            if (KindomSceneMgr.Instance.LandMgr_Dic_ContainKey(_Vctor2) && KindomSceneMgr.Instance.m_Kland_Dic[_Vctor2].m_UI_GO != null)
            {
                Log.DTag("march", "放置搬运标签");
                KindomSceneMgr.Instance.Set_Relic_Icon(_Vctor2, KindomSceneMgr.Instance.m_Kland_Dic[_Vctor2].m_UI_GO.Go, _Vm.marchID);

            }
        }
        else if (!isAttack)
        {
            //如果是攻打玩家，则是攻打成功后又回到帐篷，否则是攻打失败后回到帐篷
            Log.I("march", "把返回的行军队列显示出来");
            KindomSceneMgr.Instance.Active_RoadArmy(marchid, false);
        }
    }
    /// <summary>
    /// Invoked 8 seconds after a fight. It reports a pending monster death, then removes the army
    /// with flag true and activates the one with flag false.
    /// </summary>
    void ShowMarch()
    {
        if (mEvent == March_EventType.Monster_die)
        {
            KindomSceneMgr.Instance.Update_Monster_State(src, target, "Dead");
            mEvent = March_EventType.Do_nothing;
        }
        KindomSceneMgr.Instance.Delete_RoadArmy(marchid, true);
        KindomSceneMgr.Instance.Active_RoadArmy(marchid, false);
    }
    #endregion

    public void SetTargetPos(Vctor2 pos)
    {
        // Unity's bool conversion also treats a destroyed component as false.
        if (_touch)
        {
            _touch.SetTargetPos(pos);
        }
    }
}
