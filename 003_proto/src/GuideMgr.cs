/*
 * Runs a step-by-step tutorial whose steps are rows of the "player_guide" config table.
 * InstLableData turns that table into lookup maps. StartGuide resumes from the step the server
 * saved, and OpenRechange, RealOpenRechange and OpenGuide pick the next step and hand it to a
 * BaseGuider chosen by the row's click_type. Game events arrive through EventSysteam handlers;
 * WaitEventCompleteFunc turns them into string event ids and opens a triggered step from
 * EventGroup once ProcTaskClick and ProcTrigger accept it. Progress goes to the game server as the
 * last completed step and as a list of triggered sub-guides. Most methods share the singleton,
 * CurrentGuideID and IsGuideing, and GuideRoot must be assigned (InstGuide does this) before any
 * step opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto.new_message;

/// <summary>
/// 引导管理器
/// 处理引导流程、显示、奖励发放等
/// </summary>
public class GuideMgr : MonoBehaviour
{
    /// <summary>
    /// 新手引导是否开启
    /// </summary>
    public static bool ISOpenGuide = true;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null before Awake and after the
    /// component is destroyed; InForceGuild reads IsGuideing through it rather than through this.
    /// </summary>
    private static GuideMgr m_Instance;
    public static GuideMgr Instance
    {
        get { return m_Instance; }
    }
    public bool maskItem;
    internal bool IsCastleGuide = false;
    internal Transform Temp_CurrentUIwidget;
    private bool hasStart = false;
    /// <summary>
    /// Maps recommended-task ids to the names passed to UIMgr.GotoTask. ProcTaskClick and
    /// WaitEventCompleteFunc index it with a task id parsed from a "taskclick_" event id, so any id
    /// that reaches those lookups must be a key here or the indexer throws.
    /// </summary>
    private Dictionary<int, string> BtnMap = new Dictionary<int, string>() { { 1360101, "occupation" }, { 1311, "attack" }, { 1011, "attack" } };
    /// <summary>
    /// curTime, timeLimit and useTime form a timeout. curTime is stamped in whole seconds of
    /// Time.time when a task-click or trigger step is saved, and OpenGuide sets timeLimit to 30 for
    /// sub-guide "10" rows. Update stops the guide once the elapsed seconds exceed the limit, and a
    /// zero in either field turns the check off.
    /// </summary>
    private int curTime;
    private int timeLimit;
    private int useTime;
    public bool isAllianceGuide;
    /// <summary>
    /// WaitEventCompleteFunc ignores an incoming event id equal to this value.
    /// </summary>
    private string _currentEventId = string.Empty;
    /// <summary>
    /// True while a step is showing or waiting for its trigger; OpenRechange, CurrentEventUIFunc
    /// and StopGuilde set and clear it, and OnGetTaskReward uses it to choose Resp or Trigger.
    /// </summary>
    public bool IsGuideing;
    /// <summary>
    /// CurrentGuideID is the player_guide row now running. ReadyGuideID follows it when a step
    /// opens, and CurrentEventUIFunc moves it ahead to the next step when that step waits for an
    /// event.
    /// </summary>
    internal int CurrentGuideID;
    internal int ReadyGuideID;
    /// <summary>
    /// Seconds a step may run before JudgeShowSkip offers a skip button. CurrentGuideTime holds
    /// DateTime.Now.Ticks from when the step opened or was last answered, and 0 means the step is
    /// not timed.
    /// </summary>
    public long MaxCurrentGuideTime = 5;
    internal long CurrentGuideTime;
    /// <summary>
    /// Each subscription here is paired with a removal in OnDestroy. GuideList starts empty until
    /// RespGuideList replaces it with the server's saved list.
    /// </summary>
    private void Awake()
    {
        m_Instance = this;
        GuideList = new List<int>();
        this.maskItem = false;
        EventSysteam.StartGuide += StartGuideFunc;
        EventSysteam.OnGetTaskReward += OnGetTaskReward;
        EventSysteam.WaitEventComplete += WaitEventCompleteFunc;
        EventSysteam.OnStopGuide += this.OnStopGuide;
    }

    /// <summary>
    /// Sub-guide ids already triggered. SaveTriggerGuide adds to this list before the server
    /// answers, and WaitEventCompleteFunc skips a triggered step whose sub-guide is listed here
    /// when no step is running.
    /// </summary>
    public List<int> GuideList { get; private set; }

    /// <summary>
    /// Removes the same handlers Awake added, so the static event system keeps no reference to the
    /// destroyed component, then destroys all guiders and clears the singleton.
    /// </summary>
    public void OnDestroy()
    {
        EventSysteam.StartGuide -= this.StartGuideFunc;
        EventSysteam.OnGetTaskReward -= OnGetTaskReward;
        EventSysteam.WaitEventComplete -= this.WaitEventCompleteFunc;
        EventSysteam.OnStopGuide -= this.OnStopGuide;
        BaseGuider.DestroyAllGuider();
        m_Instance = null;
    }

    /// <summary>
    /// Turns a task-reward notice into a wait-event. While a guide runs it is raised as Resp, so
    /// WaitEventCompleteFunc puts the running step id in front of the arguments; otherwise it is
    /// raised as Trigger with only the message id and task id.
    /// </summary>
    private void OnGetTaskReward(int taskId)
    {
        Log.DTag(Tags.guide, "OnGetTaskReward taskid:{0}", taskId);

        if (this.IsGuideing)
        {
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Resp, new object[] { (int)message_id.MSG_ID_task_reward_response, taskId });
        }
        else
        {
            EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Trigger, new object[] { (int)message_id.MSG_ID_task_reward_response, taskId });
        }
    }

    /// <summary>
    /// Read from ConfigMgr on every access. Rows are keyed by step id as a decimal string, and
    /// columns by name, such as event_id, subGuide, click_type and restart_id.
    /// </summary>
    internal Dictionary<string, Dictionary<string, string>> PlayerGuideTable
    {
        get { return ConfigMgr.Instance.getTable("player_guide"); }
    }

    /// <summary>
    /// Treats the given step as completed and opens the step GuideComplete_typeGroup maps it to, or
    /// ends guiding when no step follows it.
    /// </summary>
    void OnStopGuide(int guide)
    {
        OpenRechange(guide, condition_type.GuideComplete);
    }

    /// <summary>
    /// Runs once per component lifetime. hasStart is set before the ISOpenGuide check, so a call
    /// made while guides are off still uses up the single start. A saved LessonStep of 0 opens the
    /// successor of step 1. Otherwise the saved step is resumed only if it is in the table and
    /// still below the forced-guide cap, and a positive restart_id replaces it.
    /// </summary>
    public void StartGuide()
    {
        if (hasStart)
        {
            return;
        }
        hasStart = true;

        if (!ISOpenGuide)
        {
            return;
        }
        //Start Guide
        CurrentGuideID = Mathf.Min(DataMgr.Instance.UserData.LessonStep, 410);//这是数据库中记录的中断的地方
        ReadyGuideID = CurrentGuideID;
        Log.DTag(Tags.guide, "开始引导 StartGuide CurrentGuideID:{0}", CurrentGuideID);
        if (DataMgr.Instance.UserData.LessonStep == 0)
        {
            Log.DTag(Tags.guide, "StartGuide 开始新手强制引导");
            // Step 1 is passed as already completed, so the first step shown is whatever
            // GuideComplete_typeGroup maps 1 to.
            OpenRechange(1, condition_type.GuideComplete);
        }
        else
        {
            int lastCompletedStep = DataMgr.Instance.UserData.LessonStep;
            //If the step is not contains in the guide table, then ignore it.
            if (!(PlayerGuideTable.ContainsKey(lastCompletedStep.ToString())))
            {
                Log.DTag(Tags.guide, "StartGuide 新手引导表中不包含服务器记录的引导步骤{0}，直接忽略,不引导", lastCompletedStep);
                return;
            }
            CurrentGuideID = lastCompletedStep;
            // InForceGuild caps CurrentGuideID at 410 again and returns false at 410 or above,
            // which ends resuming here.
            if (!InForceGuild())
            {
                Log.DTag(Tags.guide, "StartGuide 当前的引导步骤{0}，不属于强制引导,不引导", lastCompletedStep);
                return;
            }
            Log.I(Tags.guide, "StartGuide 继续新手引导,上次完成的步骤是:{0}", lastCompletedStep);

            //确实是强制引导的，检测是否有重开引导步骤，比如两次点击了外交书。
            string retstTmp = ConfigMgr.Instance.getTable("player_guide")[lastCompletedStep.ToString()]["restart_id"];
            int restartID = 0;
            if (!string.IsNullOrEmpty(retstTmp))
            {
                restartID = int.Parse(retstTmp);
            }
            if (restartID > 0)
            {
                Log.DTag(Tags.guide, "StartGuide 上次记录的步骤是:{0},RestartID:{1}", lastCompletedStep, restartID);
                lastCompletedStep = restartID;
                CurrentGuideID = lastCompletedStep;
                ReadyGuideID = lastCompletedStep;
            }
            //这是数据库中记录的中断的地方
            Log.DTag(Tags.guide, "StartGuide 开始引导：{0}", lastCompletedStep);
            // The resumed step is passed as completed, so the step that opens is its successor;
            // for example, saved step 205 opens GuideComplete_typeGroup[205].
            OpenRechange(lastCompletedStep, condition_type.GuideComplete);
        }
    }

    /// <summary>
    /// Because of the ISOpenGuide check here, raising StartGuide while guides are off does not use
    /// up StartGuide's one-time start.
    /// </summary>
    private void StartGuideFunc()
    {
        if (ISOpenGuide)
        {
            StartGuide();
        }
    }

    /// <summary>
    /// Marks a triggered sub-guide as used in the local list, skipping duplicates, and always sends
    /// it to the server. The local entry stays even if the reply reports an error, which
    /// SaveTriggerGuideResp only logs.
    /// </summary>
    internal void SaveTriggerGuide(int id)
    {
        if (!this.GuideList.Contains(id))
        {
            GuideList.Add(id);
        }
        var msg = new proto.new_message.c2s_save_trigger_request()
        {
            id = (uint)id
        };
        var bytes = Serialize.GetProtocolBuffer(msg);
        Log.I(Tags.guide, "向服务器保存触发进度，ID：{0}", id);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_save_trigger_request, bytes, SaveTriggerGuideResp);
    }

    /// <summary>
    /// An error_id of 0 means success; any other code is logged, and nothing is rolled back.
    /// </summary>
    void SaveTriggerGuideResp(byte[] msg)
    {
        var response = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_save_trigger_response>(msg);
        if (response.error_id == 0)
        {
            Log.I(Tags.guide, "SaveTriggerGuideResp 保存触发引导进度成功");
        }
        else
        {
            Log.I(Tags.guide, "SaveTriggerGuideResp 保存触发引导进度失败,错误码:{0}", response.error_id);
        }
    }
    /// <summary>
    /// Makes the guided control catch clicks by enlarging its hit area a hundredfold and raising
    /// its widget depth by one. Auto-resize is turned off first so the sprite does not reset the
    /// collider. The target needs a BoxCollider; a missing UIWidget is ignored by the empty catch.
    /// SmallerCollider undoes both changes, so the two calls go in pairs.
    /// </summary>
    internal void LargerCollider(Transform trans)
    {
        //如果为空就返回
        if (trans)
        {
            //如果是UI的话就禁止自动调整大小
            var toSprite = trans.GetComponent<UISprite>();
            if (toSprite)
            {
                toSprite.autoResizeBoxCollider = false;
            }
            // For example, a 20 by 10 collider becomes 2000 by 1000, and SmallerCollider divides
            // by the same 100 to get back to 20 by 10.
            trans.GetComponent<BoxCollider>().size *= 100;
            try
            {
                trans.GetComponent<UIWidget>().depth += 1;
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Reverses LargerCollider by turning auto-resize back on, shrinking the collider by the same
    /// factor of 100 and lowering the depth by one.
    /// </summary>
    internal void SmallerCollider(Transform trans)
    {
        if (trans)
        {
            var sprite = trans.GetComponent<UISprite>();
            if (sprite)
            {
                sprite.autoResizeBoxCollider = true;
            }
            trans.GetComponent<BoxCollider>().size /= 100;
            try
            {
                trans.GetComponent<UIWidget>().depth -= 1;
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Raises a core event that enables the land button when the step is in
    /// GuideConstants.FreeGuideList. It returns true in every case, and OpenGuide ignores the
    /// result.
    /// </summary>
    private bool ProcGuideID(int openid)
    {
        if (GuideConstants.FreeGuideList.Contains(openid))
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)CoreEventType.EVENT_ENABLE_LANDBTN, true));
        }
        return true;
    }

    /// <summary>
    /// Decides by the full event id whether a triggered step may start. On false,
    /// WaitEventCompleteFunc saves the sub-guide as used without showing the step. Event ids with
    /// no case fall through to true.
    /// </summary>
    bool ProcTrigger(string triggerId)
    {
        Log.DTag(Tags.guide, "判断触发引导条件:{0}", triggerId);
        switch (triggerId)
        {
            //请求回复城堡魔法值的协议返回后，检查是否已经释放过 维京部族快速回血法术
            case "resp_630_2903_4030201":
                {
                    //检查当前城堡的法术配置表，回血法术是否解锁
                    var index = DataMgr.Instance.CastlesInfo.FindIndex(item => item.GUID == DataMgr.CCastleGuid);
                    if (index == -1)
                    {
                        Log.ETag(Tags.guide, "获取当前的城堡信息失败,不进行强制引导");
                        return false;
                    }
                    var curMagic = DataMgr.Instance.CastlesInfo[index].Res_magic.CurrentNum;
                    // The mana needed comes from the spell's consumption row; for example, 80
                    // current mana against a cost of 100 refuses the step.
                    var need = int.Parse(ConfigMgr.Instance.getValue(10056000, "consumption", "magic_exp"));
                    if (curMagic < need)
                    {
                        Log.ETag(Tags.guide, "释放该法术:{0}的法力值:{1}不够,需要:{2},不进行强制引导", 10056000, curMagic, need);
                        return false;
                    }
                    // Only the first city whose unlocked cards contain 10056 is checked; if no
                    // city has that card, isSpel stays false.
                    bool isSpel = false;//是否习得魔法
                    var magics1 = DataMgr.Instance.Dic_City_MagicInfo.Values;
                    foreach (var cityMagic in magics1)
                    {
                        //找到了魔法卡
                        if (cityMagic.Dic_UnLock_cards.ContainsKey(10056))
                        {
                            isSpel = cityMagic.Dic_UnLock_cards[10056].card_State == 1;//0代表未习得..1代表已习得
                            break;
                        }
                    }
                    // When the card check fails, this step is refused, but step 646 is opened
                    // directly in its place.
                    if (!isSpel)
                    {
                        Log.ETag(Tags.guide, "没有10056这张魔法卡牌，不进行强制引导");
                        this.CurrentGuideID = 646;
                        OpenGuide(CurrentGuideID);
                    }
                    return isSpel;
                }
            case "trigger_3504_1011":
                {
                    // Adds up the equipment worn by every hero; if any item is worn, the equip
                    // step is refused.
                    int equipCount = 0;
                    foreach (var value in HeroMgr.Instance.EquipmentGroupInHeroBody.Values)
                    {
                        equipCount += value.Count;
                    }
                    if (equipCount > 0)
                    {
                        Log.I(Tags.guide, "玩家已经穿戴了装备，不需要引导玩家去穿装备了");
                        return false;
                    }
                }
                break;
            //检查自己的城市里是否建造了兵营，兵营中是否有兵
            case "trigger_2610_34001":
            // These three trigger ids share one check: the current city must have at least one
            // barracks.
            case "trigger_2610_35001":
            case "trigger_2610_36001":
                {
                    //没有建造兵营退出
                    if (DataMgr.CurCastleInfo.BuildData.GetCityBuildCountByType(BuildingType.btype_barracks) < 1)
                    {
                        Log.I(Tags.guide, "no army and not guide");
                        return false;
                    }
                    break;
                }
            //检查当前城堡的法术配置表，回血法术是否解锁
            case "trigger_2610_10002":
                {
                    // The same castle and mana check as the first case, but for spell 10055000 and
                    // card 10055.
                    var index = DataMgr.Instance.CastlesInfo.FindIndex(item => item.GUID == DataMgr.CCastleGuid);
                    if (index == -1)
                    {
                        Log.ETag(Tags.guide, "获取当前的城堡信息失败,不进行强制引导");
                        return false;
                    }
                    var curMagic = DataMgr.Instance.CastlesInfo[index].Res_magic.CurrentNum;
                    var need = int.Parse(ConfigMgr.Instance.getValue(10055000, "consumption", "magic_exp"));
                    if (curMagic < need)
                    {
                        Log.ETag(Tags.guide, "释放该法术:{0}的法力值:{1}不够,需要:{2},不进行强制引导", 10055000, curMagic, need);
                        return false;
                    }
                    bool isSpel = false;//是否习得魔法
                    var magics1 = DataMgr.Instance.Dic_City_MagicInfo.Values;
                    foreach (var cityMagic in magics1)
                    {
                        //找到了魔法卡
                        if (cityMagic.Dic_UnLock_cards.ContainsKey(10055))
                        {
                            // This case accepts card state 3, while the 10056 case above accepts
                            // state 1.
                            isSpel = cityMagic.Dic_UnLock_cards[10055].card_State == 3;//0代表未习得..1代表已习得 3代表未点亮
                            break;
                        }
                    }
                    if (!isSpel)
                    {
                        Log.ETag(Tags.guide, "没有10055这张魔法卡牌，不进行强制引导");
                    }
                    return isSpel;
                }
            //检查当前城堡的法力值是否足够
            case "trigger_2610_12001":
                {
                    // Checks only that the current castle has enough mana for spell 10056000,
                    // without looking at any card.
                    var index = DataMgr.Instance.CastlesInfo.FindIndex(item => item.GUID == DataMgr.CCastleGuid);
                    if (index == -1)
                    {
                        Log.ETag(Tags.guide, "获取当前的城堡信息失败,不进行强制引导");
                        return false;
                    }
                    var curMagic = DataMgr.Instance.CastlesInfo[index].Res_magic.CurrentNum;
                    var need = int.Parse(ConfigMgr.Instance.getValue(10056000, "consumption", "magic_exp"));
                    if (curMagic < need)
                    {
                        Log.ETag(Tags.guide, "释放该法术:{0}的法力值:{1}不够,需要:{2},不进行强制引导", 10056000, curMagic, need);
                        return false;
                    }
                    return true;
                }
            //检查当前联盟城市的距离是否合法
            case "trigger_91601":
                {
                    // Each refusal in this case saves the sub-guide of row 1501 before returning
                    // false; WaitEventCompleteFunc then also saves the sub-guide of the triggered
                    // step.
                    if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 1)
                    {
                        SaveTriggerGuide(int.Parse(ConfigMgr.Instance.getValue(1501, "subGuide", "player_guide")));
                        Log.ETag(Tags.guide, "当前没有联盟城市或者联盟城市已经流亡，不进行强制引导");
                        return false;
                    }
                    var curCity = DataMgr.CurCastleInfo;
                    if (curCity == null)
                    {
                        SaveTriggerGuide(int.Parse(ConfigMgr.Instance.getValue(1501, "subGuide", "player_guide")));
                        Log.ETag(Tags.guide, "获取当前的城堡信息失败,不进行强制引导");
                        return false;
                    }
                    // Passes only when the alliance castle is farther away than
                    // m_Mass_Need_Target; a distance exactly equal to it refuses the step.
                    var len = Vctor2.Distance(DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos, curCity.Pos);
                    if (len <= KindomSceneMgr.Instance.m_Mass_Need_Target)
                    {
                        SaveTriggerGuide(int.Parse(ConfigMgr.Instance.getValue(1501, "subGuide", "player_guide")));
                        Log.W("当前城市与联盟城市的距离小于{0}", KindomSceneMgr.Instance.m_Mass_Need_Target);
                        return false;
                    }
                }
                break;
            default:
                break;
        }
        return true;
    }

    /// <summary>
    /// Returns true for any event id.
    /// </summary>
    bool ProcResp(string eventId)
    {
        return true;
    }

    /// <summary>
    /// Returns true for any event that is not a task click. For task clicks, the field after the
    /// first underscore is the task id, so "taskclick_1311" gives 1311. Tasks 1011, 1311 and
    /// 1360101 are refused, after jumping straight to the task screen, when a march is already
    /// queued for the current castle. Tasks 1011 and 1311 are also refused when hero points are
    /// below 150.
    /// </summary>
    bool ProcTaskClick(string eventid)
    {
        Log.DTag(Tags.guide, "判断推荐任务点击引导是否条件满足");
        if (!eventid.StartsWith(BuildCompleteType.TaskClick.ToString().ToLower()))
        {
            Log.DTag(Tags.guide, "不是推荐任务点击引导");
            return true;
        }
        int taskId = int.Parse(eventid.Split('_')[1]);
        Log.DTag(Tags.guide, "引导的任务id为:{0}", taskId);
        switch (taskId)
        {
            case 1011:  //1011对应部族建筑升级
            case 1311:  //1311对应部族研究
            case 1360101: //部族占领
                {
                    // FindIndex returns -1 when no march bar belongs to the current castle, so any
                    // index above -1 means a march is in progress.
                    var barInfo = DataMgr.Instance.AllBars.FindIndex(bar => bar.CGuID == DataMgr.CCastleGuid
                        && bar.Type == TimeQueueType.March);
                    //有行军的类型
                    if (barInfo > -1)
                    {
                        Log.I(Tags.guide, "行军类型任务,已经有行军线,跳转推荐任务，但不进行强制引导");
                        //直接开启任务，然后什么都不做
                        UIMgr.Instance.GotoTask(this.BtnMap[taskId]);
                        return false;
                    }
                    //研究时的处理,需要的能量是150
                    if (taskId == 1311
                        && DataMgr.Instance.UserData.HeroPoint.CurrentNum < 150)
                    {
                        Log.I(Tags.guide, "1级蛮锤部族 需要英雄150能量值,当前的能量值为:{0},能量值不足,不引导玩家,直接跳转推荐任务",
                            DataMgr.Instance.UserData.HeroPoint.CurrentNum);
                        //为满足推荐条件的时候，直接跳转到对应界面，不做任何操作
                        UIMgr.Instance.GotoTask(this.BtnMap[taskId]);
                        return false;
                    }
                    //升级时
                    if (taskId == 1011
                        && DataMgr.Instance.UserData.HeroPoint.CurrentNum < 150)
                    {
                        Log.I(Tags.guide, "1级蛮锤部族 需要英雄150能量值,当前的能量值为:{0},能量值不足,不引导玩家,直接跳转推荐任务",
                            DataMgr.Instance.UserData.HeroPoint.CurrentNum);
                        //为满足推荐条件的时候，直接跳转到对应界面，不做任何操作
                        UIMgr.Instance.GotoTask(this.BtnMap[taskId]);
                        return false;
                    }
                }
                break;
            default:
                break;
        }
        return true;
    }

    /// <summary>
    /// Builds a string event id from the event type and its arguments. If EventGroup maps that id
    /// to a step, it runs the repeat and condition checks, saves trigger progress and opens the
    /// step. Returns true only when a step was opened.
    /// </summary>
    private bool WaitEventCompleteFunc(BuildCompleteType type, params object[] idlist)
    {
        if (!GuideMgr.ISOpenGuide)
        {
            Log.V(Tags.guide, "玩家登录时，手动关闭了所有的引导");
            return false;
        }
        string eventId = string.Empty;
        Log.DTag(Tags.guide, "WaitEventCompleteFunc,type={0}", type);

        switch (type)
        {
            case BuildCompleteType.Chapter:
                // Chapter events use the id held by ChapterMoudle as it is.
                eventId = ChapterMoudle.EventId;
                break;
            case BuildCompleteType.Trigger:
            case BuildCompleteType.Resp:
                {
                    var list = new List<string>();
                    //任务与返回完成任务和建造接收时不添加一个事件
                    if (idlist[0] + string.Empty != 3506.ToString() + string.Empty && type != BuildCompleteType.Trigger)
                    {
                        //并且不是弹出引导时，在前面添加一个正在进行的引导的id
                        list.Add(this.CurrentGuideID.ToString());
                    }
                    // A lone argument "7" replaces any prefix with the current chapter, giving for
                    // example "trigger_3_7" in chapter 3.
                    if (idlist.Length == 1 && idlist[0] + string.Empty == "7")
                    {
                        list.Clear();
                        list.Add(ChapterMoudle.CurrentChapter + string.Empty);
                    }
                    for (var i = 0; i < idlist.Length; i++)
                    {
                        list.Add(idlist[i].ToString());
                    }
                    eventId = type.ToString().ToLower() + "_" + string.Join("_", list.ToArray());
                }
                break;
            // Task clicks join all their arguments with no prefix, so one argument 1311 gives
            // "taskclick_1311".
            case BuildCompleteType.TaskClick:
                {
                    var list = new List<string>();
                    foreach (var t in idlist)
                    {
                        list.Add(t.ToString());
                    }
                    eventId = type.ToString().ToLower() + "_" + string.Join("_", list.ToArray());
                }
                break;
        }
        // Event types with no case here leave eventId empty.
        if (eventId == this._currentEventId)
        {
            return false;
        }
        LogUtil.Debug("event {0}", eventId);
        if (EventGroup.ContainsKey(eventId))
        {
            Log.I(Tags.guide, "WaitEventCompleteFunc:eventid={0}", eventId);
            // Each step id maps to its subGuide column; the sub-guide is the unit stored in
            // GuideList and sent to the server.
            var subGuideId = int.Parse(ConfigMgr.Instance.getValue(EventGroup[eventId], "subGuide", "player_guide"));
            //已经包含了指定的引导
            if (GuideList.Contains(subGuideId) && !IsGuideing)
            {
                //已经完成了这个引导
                if (eventId.StartsWith("taskclick"))
                {
                    // A repeated task click still opens the task screen, using the id after the
                    // first underscore, even though its guide step is skipped.
                    Log.I(Tags.guide, "点击的是带强制引导的推荐引导");
                    var id = int.Parse(eventId.Split('_')[1]);
                    UIMgr.Instance.hasPos = false;
                    UIMgr.Instance.GotoTask(this.BtnMap[id]);
                }
                LogUtil.Debug("该类型的触发式引导之前玩过，eventid={0},id={1}", eventId, subGuideId);
                return false;
            }

            //检查任务点击引导是否可以进行
            if (!ProcTaskClick(eventId))
            {
                // Task-click conditions are checked before trigger conditions, and either refusal
                // saves the sub-guide so it is treated as used.
                LogUtil.Debug("推荐引导要触发强制引导的条件不满足，不进行强制引导,保存当前的引导id:{0}", subGuideId);
                UIMgr.Instance.hasPos = false;
                SaveTriggerGuide(subGuideId);
                return false;
            }

            //检查触发条件是否满足
            if (!ProcTrigger(eventId))
            {
                SaveTriggerGuide(subGuideId);
                return false;
            }
            //保存触发引导进度
            if (eventId.StartsWith(BuildCompleteType.TaskClick.ToString().ToLower())
                || eventId.StartsWith(BuildCompleteType.Trigger.ToString().ToLower()))
            {
                // Starts the clock for Update's timeout, which only takes effect once OpenGuide
                // sets timeLimit.
                curTime = Mathf.RoundToInt(Time.time);
                SaveTriggerGuide(subGuideId);
            }

            // Non-trigger events complete and save the running step before the new one opens;
            // trigger events open their step without completing the one that is running.
            if (!eventId.StartsWith("trigger_"))
            {
                CompleteRechange(CurrentGuideID);
            }
            // WaitEventComplete makes OpenRechange open the mapped step itself, not its successor.
            OpenRechange(EventGroup[eventId], condition_type.WaitEventComplete);
            return true;
        }
        Log.WTag(Tags.guide, "不包含这个引导,eventid：{0}", eventId);
        return false;
    }

    /// <summary>
    /// Uses String.Split, so empty parts between adjacent separators are kept in the result.
    /// </summary>
    public string[] SplitStr(string Str, char m_char)
    {
        var temp = Str.Split(m_char);
        return temp;
    }

    /// <summary>
    /// Filled by InstLableData: GuideComplete_typeGroup maps a completed step to the next step, and
    /// EventGroup maps each event id to the step it opens. InstLableData only clears
    /// BuildComplete_typeGroup.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, int> GuideComplete_typeGroup = new Dictionary<int, int>();//完成步骤
    public System.Collections.Generic.Dictionary<int, int> BuildComplete_typeGroup = new Dictionary<int, int>();//产出部分
    public System.Collections.Generic.Dictionary<string, int> EventGroup = new Dictionary<string, int>();//触发部分

    //王朝任务类型组
    public Dictionary<int, int> EmpireMission_typeGroup = new Dictionary<int, int>();
    /// <summary>
    /// 当前完成的类型ID
    /// </summary>
    private int sometypeComplet_ID_temp;

    /// <summary>
    /// 当前结果触发类型
    /// </summary>
    private GuideMgr.condition_type CompletedType_temp;

    /// <summary>
    /// 当前引导方式
    /// </summary>
    BaseGuider guider;

    /// <summary>
    /// 当前UI对象
    /// </summary>
    internal Transform CurrentUIwidgetParent;
    /// <summary>
    /// 当前UIboss
    /// </summary>
    internal Transform CurrentUIwidget;
    /// <summary>
    /// Backing field for GuideRoot; assign through the property so the NPC manager is rebuilt.
    /// </summary>
    private Transform _guideRoot;

    public Transform Root;

    /// <summary>
    /// 引导黑布
    /// </summary>
    public GameObject GuideBlock;
    /// <summary>
    /// 引导面板高亮框
    /// </summary>
    internal Transform HighBox;

    /// <summary>
    /// 打开抓开高亮copy框
    /// </summary>
    internal Transform HighBoxCopy;

    //是否开启聚焦
    public bool IsMaskCenter = true;

    /// <summary>
    /// 是否开启主城收兵按钮
    /// </summary>
    public bool IsCanToGet;

    /// <summary>
    /// 聚焦时特效
    /// </summary>
    internal Transform GuideCityMask;

    /// <summary>
    /// Skip button under GuideCityMask that JudgeShowSkip shows when the step uses the UI camera.
    /// </summary>
    private Transform btnUiSkip;

    /// <summary>
    /// 1为强制点击，0为任意点击，-1为它类型点击
    /// </summary>
    private int clickType;

    /// <summary>
    /// 当前引导步骤开始后的时间
    /// </summary>
    private long dtime;

    /// <summary>
    /// While one of these pages is in front, Update keeps the extended UI camera off.
    /// </summary>
    private List<EUIPage> _hideExtendUis = new List<EUIPage>
    {
        EUIPage.UI_Technology,
    };

    /// <summary>
    /// When true, Update turns the extended UI camera off whatever the guide state.
    /// </summary>
    internal bool HideExtendCamera = false;
    /// <summary>
    /// The last step sent by Send_SaveGuideStep_Request. The -1 start lets the first save through,
    /// and a repeat of the same step is not sent again.
    /// </summary>
    private int _stepID = -1;

    #region 引导剧情相关

    /// <summary>
    /// 部族技能区域
    /// </summary>
    private GameObject GuideDramaPOP;
    /// <summary>
    /// 剧情技能图片皮肤
    /// </summary>
    public GameObject GuideUseMagicUI;

    /// <summary>
    /// 部族技能树性喜剧情
    /// </summary>
    private GameObject JuqingRoot;

    public Transform Btn_Item_attack_left;

    public Transform Btn_Item_magic_right;

    public UILabel Left_lbl_Name;

    public UILabel Right_lbl_Name;

    public GameObject left_HighBox;

    public GameObject right_HighBox;

    //文本对白引导
    /// <summary>
    /// 对白引导区域
    /// </summary>
    public GameObject GuideDramaTalk;

    /// <summary>
    /// 对白引导
    /// </summary>
    public GameObject GuideMagicCard;

    //魔法卡adesk提出来
    public GameObject GuideAnchorCard;

    /// <summary>
    /// 对话文字物体
    /// </summary>
    public GameObject GuideDramaTalkLable;

    /// <summary>
    /// NPC图片
    /// </summary>
    public GameObject NpcPic;

    /// <summary>
    /// 小手
    /// </summary>
    public GameObject GuideDramaHand;

    public Vector3 GuideDramaHandDefaultPos;

    public Transform RoadRoot_GuideDrama;
    #endregion

    private Transform GuideTalkCollider;

    /// <summary>
    /// Caches guide objects by child path and must run after UIMgr and GameMgr have set their
    /// roots; a missing child throws when .gameObject is read. Assigning GuideRoot here also
    /// rebuilds the NPC manager.
    /// </summary>
    public void InstGuide()
    {
        GuideRoot = UIMgr.Instance.GuideRoot;
        Root = GameMgr.Instance.Root;
        GuideBlock = GuideRoot.FindChild("GuideBlock").gameObject;
        HighBox = GuideRoot.FindChild("HighBox");
        GuideAnchorCard = GuideRoot.FindChild("GuideUseAnchorUI").gameObject;
        GuideCityMask = GameMgr.Instance.Uiroot.transform.FindChild("GuideCityMask");
        btnUiSkip = GuideCityMask.transform.FindChild("SkipPanel/BtnSkip");
    }

    /// <summary>
    /// Loads the GuideDrama prefab from "ui.ab" and wires its parts in the load callback. Each
    /// group of lookups has its own try, so a missing child only leaves that group's fields unset.
    /// complete runs after wiring, but not when the load returns no objects.
    /// </summary>
    public void GuideDramaInstantiate(Complete complete)
    {
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(objs =>
        {
            if (objs == null || objs.Count == 0)
            {
                Log.ETag(Tags.assets, "load GuideDrama fail");
                return;
            }
            var obj = objs[0].transform;
            if (!obj)
            {
                Log.ETag(Tags.assets, "guideDramaRoot is null");
                return;
            }
            Log.I(Tags.assets, "load GuideDrama suc");
            if (!GameMgr.Instance.Uiroot)
            {
                Log.ETag(Tags.assets, "UIMgr.Instance.UIROOT is null");
            }
            else
            {
                obj.parent = GameMgr.Instance.Uiroot.transform;
                obj.localScale = Vector3.one;
                obj.localPosition = Vector3.zero;
            }
            try
            {
                GuideDramaTalk = obj.FindChild("GuideDramaTalk").gameObject;
                GuideMagicCard = GuideDramaTalk.transform.Find("GuideMagicCard").gameObject;
                GuideDramaTalkLable = GuideDramaTalk.transform.FindChild("NpcGroup/Label").gameObject;
                NpcPic = GuideDramaTalk.transform.FindChild("NpcGroup/npc").gameObject;
            }
            catch
            {
                Log.ETag(Tags.assets, "guideDramaRoot.findchild fail");
            }
            Log.I(Tags.login, "before new NpcManager(guideDramaRoot)");
            try
            {
                // Replaces NpcMgr, which the GuideRoot setter also sets, so whichever runs last
                // wins; the previous manager is not disposed here.
                NpcMgr = new NpcManager(obj);
            }
            catch
            {
                Log.ETag(Tags.assets, "load NpcManager fail");
            }
            Log.I(Tags.login, "after new NpcManager(guideDramaRoot)");


            try
            {
                GuideDramaPOP = obj.FindChild("GuideDramaPOP").gameObject;
                Btn_Item_attack_left = GuideDramaPOP.transform.FindChild("Btn_Item_attack_left");
                Btn_Item_magic_right = GuideDramaPOP.transform.FindChild("Btn_Item_magic_right");
                Left_lbl_Name = GuideDramaPOP.transform.FindChild("Btn_Item_attack_left/lbl_Name").GetComponent<UILabel>();
                Right_lbl_Name = GuideDramaPOP.transform.FindChild("Btn_Item_magic_right/lbl_Name").GetComponent<UILabel>();
                left_HighBox = GuideDramaPOP.transform.FindChild("Btn_Item_attack_left/HighBox").gameObject;
                right_HighBox = GuideDramaPOP.transform.FindChild("Btn_Item_magic_right/HighBox").gameObject;
                GuideUseMagicUI = obj.FindChild("GuideUseMagicUI").gameObject;
                GuideDramaHand = obj.FindChild("GuideDramaHand").gameObject;
                RoadRoot_GuideDrama = obj.FindChild("RoadRoot_GuideDrama");
            }
            catch
            {
                Log.ETag(Tags.assets, "guideDramaRoot.findchild fail2");
            }
            try
            {
                JuqingRoot = obj.FindChild("Sprite_XinShouJuQing").gameObject;
            }
            catch
            {
                Log.ETag(Tags.assets, "guideDramaRoot.findchild Sprite_XinShouJuQing fail");
            }
            // The story sprite starts hidden.
            if (JuqingRoot)
            {
                JuqingRoot.SetActive(false);
            }
            if (complete != null)
            {
                complete();
            }
        }), "ui.ab", new string[] { "GuideDrama" });
    }


    /// <summary>
    /// Hides all the drama panels; GuideDramaInstantiate must have finished first, or these fields
    /// are null and the call throws.
    /// </summary>
    public void CloseGuideUI()
    {
        GuideUseMagicUI.SetActive(false);
        GuideDramaPOP.SetActive(false);
        GuideDramaHand.SetActive(false);
        GuideDramaTalk.SetActive(false);
    }


    /// <summary>
    /// Rebuilds the lookup maps from player_guide with rows sorted as numbers, since string order
    /// would put "1000" before "205". The first sorted row is skipped entirely. Each later row is
    /// mapped from the row before it, except that the first row of a new sub-guide other than "1"
    /// is mapped from 90000 plus its own id. Event ids are split on '|', and the first row to claim
    /// an id keeps it.
    /// </summary>
    public void InstLableData()
    {
        // 完成步骤
        GuideComplete_typeGroup.Clear();

        // 产出部分 (完成类型：引导id)
        BuildComplete_typeGroup.Clear();

        EventGroup.Clear();

        string eventTemp = "0";
        string[] hahaTemp;
        int temp = 0;
        var gd = ConfigMgr.Instance.getTable("player_guide");


        var idlist = gd.Keys.ToList();

        idlist.Sort((item1, item2) =>
        {
            return (int.Parse(item1).CompareTo(int.Parse(item2)));
        });
        string newGuideId = string.Empty;
        for (int i = 1; i < idlist.Count; i++)
        {
            var item = idlist[i];
            eventTemp = gd[item]["event_id"];
            var subGuideID = gd[item]["subGuide"];
            //创建触发条件引导模式
            if (eventTemp != "0" && !string.IsNullOrEmpty(eventTemp))
            {
                hahaTemp = eventTemp.Split('|');
                temp = 0;
                while (temp < hahaTemp.Length)
                {
                    if (!(EventGroup.ContainsKey(hahaTemp[temp])))
                        EventGroup.Add(hahaTemp[temp], int.Parse(item));
                    else
                        Log.ETag(Tags.guide, "has the same key {0}", hahaTemp[temp]);
                    temp++;
                }
            }

            //创建引导模式
            int key = int.Parse(idlist[i - 1]);
            // Example with sorted rows 100, 101 and 102, all in sub-guide "2": row 100 is skipped,
            // 101 starts a new sub-guide and gets key 90101, and 102 gets key 101, so completing
            // 101 opens 102.
            if (newGuideId != subGuideID && subGuideID != "1")
            {
                newGuideId = subGuideID;
                key = 90000 + int.Parse(item);
            }
            // Dictionary.Add throws if two rows produce the same key.
            GuideComplete_typeGroup.Add(key, int.Parse(item));
        }
    }


    /// <summary>
    /// Called through Invoke from CurrentEventUIFunc. It opens the stored step only if guiding is
    /// still on, so a StopGuilde during the delay cancels it.
    /// </summary>
    private void DelayOpenRechange()
    {
        if (!GuideMgr.ISOpenGuide)
        {
            return;
        }
        ///这里存在多次调用的情况
        if (!IsGuideing)
        {
            return;
        }
        Log.W("DelayOpenRechange() CurrentGuideID=============================" + CurrentGuideID);
        OpenRechange(sometypeComplet_ID_temp, CompletedType_temp);
    }

    /// <summary>
    /// Commits to a step: sets guiding on, sends UI input to the front camera, shows GuideRoot and
    /// opens the step. Unlike OpenRechange, it does no table lookup.
    /// </summary>
    public void RealOpenRechange(int step)
    {
        this.IsGuideing = true;
        GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        this.GuideRoot.gameObject.SetActive(true);
        //开启该引导ID
        CurrentGuideID = step;
        ReadyGuideID = step;
        OpenGuide(CurrentGuideID);
    }

    /// <summary>
    /// 开启下一个引导流程（判断是否打开该新引导）
    /// 改为私有的调用,也可能是由于网络有延时的问题导致的
    /// </summary>
    /// <param name="sometypeComplet_ID">Sometype ID.</param>
    /// <param name="CompletedType">Completed type.</param>
    public void OpenRechange(int sometypeComplet_ID, condition_type CompletedType)
    {
        // 把报错弹板关了
        UIMgr.Instance.Close(EUIPage.Ui_City_Report);
        // Closes the report page and every bulletin page, even when guides are off. With
        // GuideComplete the id is a completed step and its successor opens, or guiding ends if it
        // has none; with WaitEventComplete the id itself opens. The land button is disabled
        // whenever a step ends up running.
        while (UIMgr.Instance.GetPage(EUIPage.Ui_System_Bulltin) != null)
        {
            UIMgr.Instance.Close(EUIPage.Ui_System_Bulltin);
        }

        if (!ISOpenGuide)
        {
            return;
        }
        if (CompletedType == condition_type.GuideComplete)
        {
            //creater guide handing
            if (GuideComplete_typeGroup.ContainsKey(sometypeComplet_ID))
            {
                Log.I("guide", "OpenRechange.GuideComplete,步骤:{0}", GuideComplete_typeGroup[sometypeComplet_ID]);
                RealOpenRechange(GuideComplete_typeGroup[sometypeComplet_ID]);
            }
            //not contain key 
            else
            {
                // With no successor, guiding ends: GuideRoot is hidden, input goes back to the
                // main UI camera and the timeout fields are cleared.
                Log.DTag(Tags.guide, "OpenRechange.GuideComplete不存在");
                this.IsGuideing = false;
                this.GuideRoot.gameObject.SetActive(false);
                GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
                Log.W("OpenRechange EventCamera.MainUICamera true");

                Log.W("OpenRechange CompletedID 不在配置表中" + sometypeComplet_ID);

                //如果是部族建造引导
                if (sometypeComplet_ID == 310)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)CoreEventType.ENABLE_LANDBTN, true));
                }
                //引导结束
                this.curTime = 0;
                this.timeLimit = 0;
                this.useTime = 0;
            }
        }
        else if (CompletedType == condition_type.WaitEventComplete)
        {
            Log.I(Tags.guide, "OpenRechange.WaitEventComplete,步骤:{0}", sometypeComplet_ID);
            Log.W("OpenRechange.WaitEventComplete,步骤:{0}", sometypeComplet_ID);
            RealOpenRechange(sometypeComplet_ID);
        }
        if(this.IsGuideing)
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>((int)CoreEventType.ENABLE_LANDBTN, false));
    }

    /// <summary>
    /// Returns true while the step is below 410. When no guide is running, it first raises
    /// CurrentGuideID to at least the saved LessonStep and caps it at 410. For example,
    /// CurrentGuideID 200 with LessonStep 300 becomes 300 and returns true, while LessonStep 500
    /// gives 410 and false.
    /// </summary>
    public bool InForceGuild()
    {
        //玩家还没到aid:410之前一直都是强制引导（所有正式引导中的最后一步）
        int MaxGuildIndex = 410;
        //处于强制引导时
        if (!m_Instance.IsGuideing)
        {
            CurrentGuideID = Mathf.Max(CurrentGuideID, DataMgr.Instance.UserData.LessonStep);
            CurrentGuideID = Mathf.Min(CurrentGuideID, 410);
        }
        if (CurrentGuideID >= MaxGuildIndex)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Enables the main buttons even when guides are off. For a step in the table, it creates a
    /// guider for the row's click_type, lets it complete, hides GuideRoot and saves the step;
    /// otherwise it only clears the timeout fields.
    /// </summary>
    public void CompleteRechange(int CompleteID)
    {
        EventSysteam.RaiseEnableMainBtn(true);
        if (!ISOpenGuide)
        {
            return;
        }

        Log.W("CompleteRechange:" + CompleteID);
        if (ConfigMgr.Instance.getTable("player_guide").ContainsKey(CompleteID.ToString()))
        {
            int temp = int.Parse(
                ConfigMgr.Instance.getTable("player_guide")[CompleteID.ToString()]["click_type"]);
            guider = BaseGuider.Create(temp);
            guider.CompleteGuide();

            this.GuideRoot.gameObject.SetActive(false);

            Send_SaveGuideStep_Request(CompleteID);
        }
        else
        {
            Log.I(Tags.guide, "CompleteRecharge 不包含引导步骤:{0}", CompleteID);
            this.curTime = 0;
            this.timeLimit = 0;
            this.useTime = 0;
        }
    }


    /// <summary>
    /// 功能：开始当前部分新引导
    /// 说明：不需要判断CompleteID,由之前的方法生成
    /// </summary>
    void OpenGuide(int OpenID)
    {
        // Shows one step: it starts the skip timer, handles the special cases for step 1402 and
        // steps 305 to 333, then builds the guider from click_type. A step missing from
        // player_guide throws at the row lookup.
        if (!ISOpenGuide)
        {
            return;
        }

        ProcGuideID(OpenID);

        CurrentGuideTime = DateTime.Now.Ticks;
        //因为引导从配置表中读取的，测试时玩家的配置
        //与服务器不一致，如果服务器是完成大营升级的引导，当
        //一般服务器都是从开始的进度，而此时本地读取的数据没变
        if (CurrentGuideID == 1402)
        {
            //现在是在城内
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
            {
                // Inside the city, step 1402 is replaced by 1403, which is opened by a recursive
                // call.
                Log.DTag(Tags.guide, "现在在城内跳过回城引导");
                CurrentGuideID = 1403;
                OpenGuide(CurrentGuideID);
                return;
            }
            Log.I(Tags.guide, "现在在王国,按正常流程走");
        }
        //检查强制引导的步骤，看大树是否在建造;检查大树建造引导是执行的大树是否已经建造完成
        if (CurrentGuideID >= 305 && CurrentGuideID <= 333)
        {
            // For steps 305 to 333, the guide stops when the current castle has no building bar.
            BaseBar topBar = DataMgr.Instance.AllBars.Find(b => b.CGuID == DataMgr.CCastleGuid && b.Type == TimeQueueType.Building);
            if (topBar == null)
            {
                Log.I(Tags.guide, "当前没有正在建造的建筑，强制引导结束");
                StopGuilde();
                return;
            }
        }

		Log.I(Tags.guide, "OpenGuide 开始引导:{0}",ConfigMgr.Instance.getTable("player_guide")[OpenID.ToString()]["camera_lens"]);
        int temp = int.Parse(
            ConfigMgr.Instance.getTable("player_guide")[OpenID.ToString()]["click_type"]);

		// Sub-guide "10" steps get a 30-second limit, which Update enforces once curTime has been
		// set.
		if (ConfigMgr.Instance.getTable("player_guide")[OpenID.ToString()]["subGuide"]=="10")
		{
			this.timeLimit = 30;
		}

        guider = BaseGuider.Create(temp);

        // Any click_type other than 1 unlocks LandGuider, and the main buttons are disabled only
        // for click_type 7.
        if (temp != 1)
        {
            LandGuider.Instance.UnLock();
        }

        EventSysteam.RaiseEnableMainBtn(temp!=7);
        if (guider != null)
        {
            guider.StartGuide();
        }
    }

    /// <summary>
    /// 引导容器
    /// when the guide root object set ,reset the npc manager
    /// </summary>
    public Transform GuideRoot
    {
        get
        {
            return this._guideRoot;
        }
        // Disposes the previous NPC manager and builds a hidden new one from the GuideTalk child;
        // the value must not be null and must have that child.
        set
        {
            this._guideRoot = value;
            if (NpcMgr != null)
            {
                NpcMgr.Dispose();
            }
            NpcMgr = new NpcManager(this._guideRoot.FindChild("GuideTalk"));
            NpcMgr.HideNpc();
        }
    }

    /// <summary>
    /// 完成指定的引导步骤
    /// </summary>
    internal void CurrentEventUIFunc()
    {
        // Called when the current step has been answered. It completes and saves the step, then,
        // if guiding is still on, looks up the next step. A next step with an event_id only waits;
        // step 1403 opens after 2 seconds; any other step opens at once.
        if (!ISOpenGuide)
        {
            return;
        }
        CurrentGuideTime = DateTime.Now.Ticks;
        Log.I(Tags.guide, "CurrentEventUIFunc 引导UI响应事件：{0}", CurrentGuideTime);
        //点击某个按钮开始引导后，响应该引导，但没有完成，当玩家主动完成了某个步骤后也会执行
        CompleteRechange(CurrentGuideID);
        if (!this.IsGuideing)
            return;
        // Stored for DelayOpenRechange, which reads these values after the delay.
        sometypeComplet_ID_temp = CurrentGuideID;
        CompletedType_temp = condition_type.GuideComplete;
        Log.W("CurrentEventUIFunc() CurrentGuideID=============================" + CurrentGuideID);
        //如果能找到，说明下一步是等待触发的
        int timedelay = 0;
        if (GuideComplete_typeGroup.ContainsKey(CurrentGuideID))
        {
            var step = GuideComplete_typeGroup[CurrentGuideID];
            var eventId = ConfigMgr.Instance.getTable("player_guide")[step.ToString()]["event_id"];
            // A waiting step shows GuideRoot and locks LandGuider but opens nothing;
            // WaitEventCompleteFunc opens it when its event arrives.
            if (eventId != "0" && !string.IsNullOrEmpty(eventId))
            {
                Log.I(Tags.guide, "CurrentEventUIFunc 下一步是触发式的，等待建筑完成消息");
                this.IsGuideing = true;
                GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
                this.GuideRoot.gameObject.SetActive(true);
                LandGuider.Instance.Lock();
                ReadyGuideID = step;
                return;
            }
            //开启新引导前做一些延时
            else if (step == 1403)
            {
                timedelay = 2;
            }
        }

        // The city mask stays on during the delay, and DelayOpenRechange reuses the stored step.
        if (timedelay > 0)
        {
            this.IsGuideing = true;
            Log.I(Tags.guide, "CurrentEventUIFunc 设置摄像机:MostFrontUICamera,延时{0}秒，开启下一步引导", timedelay);
            GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
            UnityEngineExtends.SetActive(this.GuideCityMask, true);
            Invoke("DelayOpenRechange", timedelay);
        }
        else
        {
            Log.I(Tags.guide, "CurrentEventUIFunc 开启下一步引导");
            OpenRechange(CurrentGuideID, GuideMgr.condition_type.GuideComplete);
        }
    }

    private void SetUICamera()
    {
        GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
    }

    public enum GuideLayer { UI = 5, UIMostFront = 9 };//引导布局层

    /// <summary>
    /// Passed to OpenRechange: GuideComplete opens the successor of the given id, and
    /// WaitEventComplete opens the id itself.
    /// </summary>
    public enum condition_type
    {
        GuideComplete = 3,
        WaitEventComplete = 4
    }

    /// <summary>
    /// 判断是否无条件结束引导(玩家手动，第四步引导强制点击等)
    /// 第四步引导由于需要用到城市摄像机的特效，所以凡是引导时需要激活的摄像机都要注意
    /// </summary>
    /// <param name="uiCamera"></param>
    /// <returns></returns>
    bool JudgeStopGuide(bool uiCamera)
    {
        //判断是玩家主动跳过引导
        if (uiCamera)
        {
            // The guide stops for a player skip when the skip button on the camera in use is
            // showing, that camera's input is off, no skip dialog is open and a guide is running.
            bool mainUiCameraEnabled = Director.Instance.IsUiCameraEnabled(CameraType.MainUiCamera);
            if (this.btnUiSkip
            && this.btnUiSkip.gameObject.activeSelf
            && !mainUiCameraEnabled
            && UIMgr.Instance.GetPage(EUIPage.UI_skip_POP) == null
            && IsGuideing)
            {
                //无条件强制结束新手引导,当前需要的是ui摄像机
                Log.W("无条件强制结束新手引导,当前需要的是ui摄像机");
                StopGuilde(true);
                return true;
            }
        }
        else
        {
            bool mostUiCameraEnabled = Director.Instance.IsUiCameraEnabled(CameraType.MostUiCamera);
            if (UIMgr.Instance.BtnMostCameraSkip
                && UIMgr.Instance.BtnMostCameraSkip.gameObject.activeSelf
                && !mostUiCameraEnabled
                && UIMgr.Instance.GetPage(EUIPage.UI_skip_POP) == null
                && IsGuideing)
            {
                //无条件强制结束新手引导,当前需要的是uiMost摄像机
                Log.W("无条件强制结束新手引导,当前需要的是uiMost摄像机");
                StopGuilde(true);
                return true;
            }
        }
        return false;
    }

    //担心一个摄像机激活时会影响另一个摄像机的激活状态
    void JudgeShowSkip(bool uiCamera)
    {
        //是否全部失效了
        var disabled = false;
        //第0个数字为1，就说明这一步是非触发式的，代表这一步的brect一定是UI摄像机中的,分100页，每页100步
        var subGuide = ConfigMgr.Instance.getValue(CurrentGuideID, "subGuide", "player_guide");
        // A skip button is offered only for a running step whose subGuide is outside 100 to 199,
        // with neither the tribe nor the army guide page open, after more than MaxCurrentGuideTime
        // seconds. For example, subGuide 105 never offers one, and 205 offers one after 6 seconds
        // with the default of 5. The button on the camera in use is shown and wired to SureSkip,
        // and the other is hidden and unwired.
        if (!string.IsNullOrEmpty(subGuide))
        {
            var page = int.Parse(subGuide);
            //3002是第一步引导.。是正式引导中不会选择城内以外的区域
            //排除部族和军队界面引导
            if (IsGuideing && page / 100 != 1
                && UIMgr.Instance.GetPage(EUIPage.Ui_PlayerGuideTribe) == null
                && UIMgr.Instance.GetPage(EUIPage.Ui_PlayerGuideArmy) == null)
            {
                // Integer division truncates to whole seconds, so 5.9 seconds counts as 5 and does
                // not exceed the default of 5.
                dtime = (DateTime.Now.Ticks - CurrentGuideTime) / TimeSpan.TicksPerSecond;
                if (dtime > this.MaxCurrentGuideTime && CurrentGuideTime > 0)
                {
                    //打开显示，//判断是否需要跳转
                    //跳过按钮的显示情况
                    if (!uiCamera)
                    {
                        //显示最上层的跳过按钮，关闭UI摄像机的跳过按钮;

                        if (UIMgr.Instance.BtnMostCameraSkip != null
                        && !UIMgr.Instance.BtnMostCameraSkip.gameObject.activeSelf)
                        {
                            UIMgr.Instance.BtnMostCameraSkip.parent.gameObject.SetActive(true);
                            UIMgr.Instance.BtnMostCameraSkip.gameObject.SetActive(true);

                            //设置文字为   步骤已超出预计时间
                            UIMgr.Instance.BtnMostCameraSkip.FindChild("Text").GetComponent<UILabel>().text =
                                 I18N.T("player_guide_tips_3") + ">>";
                        }

                        UIEventListener.Get(UIMgr.Instance.BtnMostCameraSkip).onClick = SureSkip;
                        UnityEngineExtends.SetActive(btnUiSkip, false);
                        UIEventListener.Get(btnUiSkip).onClick = null;
                    }
                    else
                    {
                        //显示UI摄像机上的跳过按钮，关闭最上层的跳过按钮
                        UnityEngineExtends.SetActive(UIMgr.Instance.BtnMostCameraSkip, false);
                        UIEventListener.Get(UIMgr.Instance.BtnMostCameraSkip).onClick = null;

                        if (this.btnUiSkip != null
                            && !this.btnUiSkip.gameObject.activeSelf)
                        {
                            UnityEngineExtends.SetActive(this.btnUiSkip, true);
                            //设置文字为   步骤已超出预计时间
                            this.btnUiSkip.transform.FindChild("Text").GetComponent<UILabel>().text =
                                I18N.T("player_guide_tips_3") + ">>";
                        }

                        UIEventListener.Get(this.btnUiSkip).onClick = SureSkip;
                    }
                    // The extended UI camera is switched on whenever a skip button is offered.
                    if (!Director.Instance.IsCameraActive(CameraType.ExtendUiCamera))
                    {
                        Director.Instance.SetCameraActive(CameraType.ExtendUiCamera, true);
                    }
                    disabled = true;
                }
            }
        }
        // In every case where no button was offered, both skip buttons are hidden.
        if (!disabled)
        {
            UnityEngineExtends.SetActive(this.btnUiSkip, false);
            UnityEngineExtends.SetActive(UIMgr.Instance.BtnMostCameraSkip, false);
        }
    }

    /// <summary>
    /// Does nothing until a user id is set. Each frame it enforces timeLimit, manages the extended
    /// UI camera and, while guiding, picks the camera the step uses and updates the skip buttons.
    /// </summary>
    private void Update()
    {
        if (DataMgr.Instance.UserData.UserId <= 0)
        {
            return;
        }

        if (this.curTime > 0 && this.timeLimit > 0)
        {
            // For example, curTime 100 and Time.time 131.4 give a useTime of 31, which exceeds a
            // limit of 30 and stops the guide.
            this.useTime = Mathf.RoundToInt(Time.time - this.curTime);
            if (this.useTime > this.timeLimit)
            {
                StopGuilde();

                this.curTime = 0;
                this.timeLimit = 0;
                this.useTime = 0;
                return;
            }
        }

        //目前使用的就是UI摄像机，加载普通摄像机的UI事件与BuildCollider
        var isExtendUiCameraEnable = Director.Instance.IsCameraActive(CameraType.ExtendUiCamera);

        var uiPage = UIMgr.Instance.GetFrontEuiPage();

        // Step 270 forces the extended camera on. Otherwise, unless HideExtendCamera is set, the
        // camera turns on once the forced guide is over or guides are off, except while a page in
        // _hideExtendUis is in front.
        if (CurrentGuideID == 270)
        {
            //引导卡牌使用，不需要特殊设置
            Director.Instance.SetCameraActive(CameraType.ExtendUiCamera, true);
        }
        else if (!HideExtendCamera)
        {
            if ((DataMgr.Instance.UserData.UserId > 0 && !InForceGuild()) || !ISOpenGuide)
            {
                if (!isExtendUiCameraEnable && !_hideExtendUis.Contains(uiPage))
                { Director.Instance.SetCameraActive(CameraType.ExtendUiCamera, true); }
            }
        }
        else
        {
            if (isExtendUiCameraEnable)
            {
                Director.Instance.SetCameraActive(CameraType.ExtendUiCamera, false);
            }
        }
        // Uses the camera state read at the start of the frame, so a camera switched on above is
        // only turned off here on a later frame.
        if (isExtendUiCameraEnable
            && _hideExtendUis.Contains(uiPage))
        {
            Director.Instance.SetCameraActive(CameraType.ExtendUiCamera, false);
        }


        var guideDic = ConfigMgr.Instance.getTable("player_guide");
        var isUiCamera = true;
        //强制引导配置中没有找到对应的条件，表示目前还没有进行强制引导
        if (guideDic != null && guideDic.ContainsKey(CurrentGuideID.ToString()))
        {
            // click_type 1 and steps in GuideConstants.Skips use the UI camera, and others use the
            // front camera; steps not in the table keep isUiCamera true.
            clickType = int.Parse(guideDic[CurrentGuideID.ToString()]["click_type"]);
            // 强制点击时的引导步骤和主界面上的部分引导为UI摄像机，其他的在最上层显示（点击任意按钮跳过时的引导在带页表中有说明，不在部分引导步骤中均为顶级摄像机）
            isUiCamera = clickType == 1 || GuideConstants.Skips.Contains(CurrentGuideID);
        }

        //判断是否强制结束引导（手动退出，或者第四步引导时的不稳定）
        //第四步引导中，出现弹窗时会激活UI摄像机
        if (IsGuideing)
        {
            JudgeShowSkip(isUiCamera);
            if (JudgeStopGuide(isUiCamera)) return;
        }
    }


    /// <summary>
    /// Opens the confirmation dialog; ClickSkip is what stops the guide.
    /// </summary>
    void SureSkip()
    {
        UIMgr.Instance.Open(EUIPage.UI_skip_POP);
    }

    //设置跳过引导按钮点击处理
    public void ClickSkip()
    {
        // Clearing the timer keeps JudgeShowSkip from offering a button again before the stop runs
        // with isSkip true.
        Log.W("Update() Current Guide Time OverTime !!! ");
        //发送请求后再执行该动作
        CurrentGuideTime = 0;
        StopGuilde(true);
    }

    /// <summary>
    /// 全局结束引导
    /// </summary>
    public void StopGuilde(bool isSkip = false)
    {
        // Enables the main buttons, and does nothing more unless a guide is running. It then
        // completes and saves the step, closes the skip dialog, hides the guide visuals and
        // returns input to the main UI camera.
        EventSysteam.RaiseEnableMainBtn(true);
        if (!IsGuideing)
        {
            return;
        }

        //完成所有
        CompleteRechange(CurrentGuideID);

        if (UIMgr.Instance.GetPage(EUIPage.UI_skip_POP) != null)
        {
            UIMgr.Instance.Close(EUIPage.UI_skip_POP);
        }
        LogUtil.Debug("StopGuilde（）EventCamera.MainUICamera true");

        this.IsGuideing = false;
        this.IsMaskCenter = true;
        UIMgr.Instance.hasPos = false;
        UnityEngineExtends.SetActive(this.GuideCityMask, false);
        this.GuideRoot.gameObject.SetActive(false);
        GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);

        // A skip during the forced guide clears the UI panels, opens race selection or the army
        // view, and saves step 410, the value InForceGuild treats as the end of the forced guide.
        if (isSkip)
        {
            //为进入王朝界面做的处理，主要是一个审查的时长问题
            if (InForceGuild())
            {
                UIMgr.Instance.ClearUIPanel();
                // Applies only at one level below SelectRaceLevel with no race picked; the
                // population bar's mode then chooses race selection or the army view.
                if (DataMgr.CurCastleInfo.Level == DataMgr.Instance.SelectRaceLevel - 1 && DataMgr.CurCastleInfo.Race == RaceType.none)
                {
                    var populationBar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Population, 0);
                    if (populationBar.BarMode == TimeBarMode.Levelup)
                    {
                        UIMgr.Instance.OpenWithInt(EUIPage.UI_RaceSelect, 1);
                    }
                    else
                    {
                        ChapterMoudle.ShowArmy();
                    }
                }
                else
                {
                    ChapterMoudle.ShowArmy();
                }
                this.CurrentGuideID = 410;
                Send_SaveGuideStep_Request(CurrentGuideID);
            }
        }
    }


    //保存引导进度
    public void Send_SaveGuideStep_Request(int StepID)
    {
        // Steps not in player_guide are not sent. A step equal to the last one sent is skipped, so
        // the same step twice in a row makes one request, and no reply handler is given.
        Log.I(Tags.guide, "Send_SaveGuideStep_Request stepID:{0}", StepID);
        var configData = ConfigMgr.Instance.getLine(StepID, "player_guide");

        if (configData == null)
        {
            Log.ETag(Tags.guide, "GuideComplete_typeGroup does not contains {0}", StepID);
            return;
        }
        if (_stepID != StepID)
        {
            _stepID = StepID;
            byte[] bytes = null;
            var proto = new c2s_save_currentguide_request()
            {
                currentcompleteid = (uint)StepID
            };

            bytes = Serialize.GetProtocolBuffer(proto);
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_save_currentguide_request, bytes, null);
        }
        else
        {
            Log.DTag(Tags.guide, "the stepid has sented {0}", StepID);
        }
    }

    /// <summary>
    /// Asks the server for the saved triggered sub-guides; RespGuideList replaces GuideList
    /// outright, dropping ids added locally before the reply.
    /// </summary>
    public void ReqGuideList()
    {
        var msg = new c2s_get_trigger_list_request();

        var bytes = Serialize.GetProtocolBuffer(msg);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_trigger_list_request, bytes, this.RespGuideList);
    }

    void RespGuideList(byte[] msg)
    {
        var response = Serialize.Gamelogic_Deserialize<s2c_get_trigger_list_response>(msg);
        this.GuideList = response.list.ConvertAll(item => (int)item);
    }

    // when you call this method please make sure 'this.guideRoot' has been initialized.
    public NpcManager NpcMgr { get; set; }

    /// <summary>
    /// Shows the NPC dialogue for a drama id with input on the front UI camera, and id 5 also shows
    /// the magic card. The click handler goes on the "collider" child and removes itself on the
    /// first click.
    /// </summary>
    public void StartGuideDrama_NPCTalk(int openID)
    {
        this.GuideRoot.gameObject.SetActive(true);
        this.GuideDramaTalk.SetActive(true);
        SetUICamera();
        GuideTalkCollider = GuideDramaTalk.transform.Find("collider");
        if (GuideTalkCollider != null)
        {
            AddGuideDramaTalkEvent(GuideTalkCollider);
        }
        else
        {
            Log.ETag(Tags.guide, "GuideTalkCollider is null");
        }
        if (NpcMgr != null)
        {
            NpcMgr.ChangedNpc(
                GuideDramaMgr.Instance.GetNpcModel(openID),
                GuideDramaMgr.Instance.GetNpcText(openID),
                GuideDramaMgr.Instance.GetShowTrigger(openID));
        }
        if (openID == 5)
        {
            GuideDramaMgr.Instance.ShowMagicCard();
        }
    }

    /// <summary>
    /// 为文本对白增加事件
    /// </summary>
    /// <param name="CurrentClic"></param>
    private void AddGuideDramaTalkEvent(Transform CurrentClic)
    {
        // Each call adds one subscription, and GuideDramaNPCTalkFunc removes one each time it is
        // clicked.
        UIEventListener.Get(CurrentClic).onClickTransform += GuideDramaNPCTalkFunc;
    }

    /// <summary>
    /// 文本对话框引导
    /// </summary>
    private void GuideDramaNPCTalkFunc(Transform ob)
    {
        // Closes the dialogue, returns input to the main UI camera and raises the current
        // GuideDramaStep.
        Log.DTag(Tags.guide, "GuideDramaNPCTalkFunc");
        UIEventListener.Get(ob).onClickTransform -= GuideDramaNPCTalkFunc;
        GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);

        this.GuideRoot.gameObject.SetActive(false);
        this.GuideMagicCard.SetActive(false);
        this.GuideDramaTalk.SetActive(false);
        if (NpcMgr != null)
        {
            NpcMgr.HideNpc();
        }
        EventSysteam.Raise_GuideDramaStep(GuideDramaMgr.GuideDramaStep);
    }

    /// <summary>
    /// 开启指定的弹出框
    /// </summary>
    /// <param name="openID"></param>
    /// <param name="someItem"></param>
    public void OpenGuideDramaPOP(int openID, Transform someItem)
    {
        // Shows the attack and magic popup with input on the front camera and hooks the given
        // item; a null item leaves the popup without a handler.
        Log.W("velnetro OpenGuideDramaPOP openID 正式弹出攻击法术面版");
        GuideRoot.gameObject.SetActive(true);
        GuideDramaPOP.SetActive(true);
        GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        if (someItem != null)
        {
            AddGuideDramaPOPEvent(someItem);
        }
        else
        {
            Log.W("velnetro OpenGuideDramaPOP GameObject null" + openID);
        }
    }

    private void AddGuideDramaPOPEvent(Transform CurrentClic)
    {
        // x and y are multiplied by 100 and z is set to 0; GuideDramaFunc divides x and y by 100
        // on click and also leaves z at 0.
        var box = CurrentClic.GetComponent<BoxCollider>();
        if (box)
        {
            var box1 = new Vector3(box.size.x * 100, box.size.y * 100, 0);
            box.size = box1;
            Log.W("velnetro 弹出框BoxClick" + box.size);
        }
        Log.W("velnetro AddGuideDramaPOPEvent()为弹出框增加按钮监听onClick");
        UIEventListener.Get(CurrentClic).onClickTransform += GuideDramaFunc;
    }

    /// <summary>
    /// 弹出的引导（攻击和法术弹出框）
    /// </summary>
    /// <param name="ob"></param>
    private void GuideDramaFunc(Transform ob)
    {
        // Restores the collider size, removes its own handler, hides the popup, returns input to
        // the main camera and raises the current drama step.
        var box = ob.GetComponent<BoxCollider>();
        if (box)
        {
            var box1 = new Vector3(box.size.x / 100, box.size.y / 100, 0);
            box.size = box1;
        }

        UIEventListener.Get(ob).onClickTransform -= GuideDramaFunc;
        GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
        Log.W("GuideDramaFunc() EventCamera.MainUICamera true");
        this.GuideRoot.gameObject.SetActive(false);
        this.GuideDramaPOP.SetActive(false);
        //when you call the function "StopGuilde" ,it will make the value of GuideDramaStep gone
        Log.W("velnetro 关闭法术和攻击弹出框" + ob.name);

        EventSysteam.Raise_GuideDramaStep(GuideDramaMgr.GuideDramaStep);
    }
}
