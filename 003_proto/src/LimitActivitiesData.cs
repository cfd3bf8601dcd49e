/*
 * Lazily created singleton that tracks time-limited activities reported by the game server.
 * LimitActivitiesDatas holds the current set. NewLimitActivitiesDatas holds entries that were new
 * or changed in some response and are still listed by the server. A full response
 * (LimitActivitiesInfoResponse) reconciles both lists against the server list; a single update
 * (AddActivitiesInfo) replaces one activity. Each listed activity has a TimerMgr callback, stored
 * in timerList under the activity id, that counts down activities_life_time and removes the
 * activity from both lists when it reaches zero. UI is informed through RSP_NO_ACTIVITES (codes 4,
 * 2 and 1) and RSP_ADD_LIMIT_ACTIVITY. The remaining methods read reward and score data from
 * config tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class LimitActivitiesData
{
    public List<proto.new_message.LimitActivitiesInfo> LimitActivitiesDatas;
    public List<proto.new_message.LimitActivitiesInfo> NewLimitActivitiesDatas;

    /// <summary>
    /// Maps activity id to TimerMgr timer id, at most one per activity because writes overwrite the
    /// old value.
    /// </summary>
    private Dictionary<uint, int> timerList;
    private static LimitActivitiesData inst;

    private LimitActivitiesData()
    {
        LimitActivitiesDatas = new List<proto.new_message.LimitActivitiesInfo>();
        NewLimitActivitiesDatas = new List<proto.new_message.LimitActivitiesInfo>();
        timerList = new Dictionary<uint, int>();
    }
    public static LimitActivitiesData Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new LimitActivitiesData();
            }
            return inst;
        }
    }

    public int OpenActivity { get; set; }

    /// <summary>
    /// 查询所有限时活动
    /// </summary>
    public void LimitActivitiesInfoRequest()
    {
        proto.new_message.c2s_limit_activities_info_request _msg = new proto.new_message.c2s_limit_activities_info_request();

        var buffer = Serialize.GetProtocolBuffer<proto.new_message.c2s_limit_activities_info_request>(_msg);

        NetMgr.Instance.SendMessageToGameSvr(Protocol.C2S_LIMIT_ACTIVITIES_INFO, buffer);

    }

    public void AddActivitiesInfo(proto.new_message.LimitActivitiesInfo data)
    {
        Log.I("activity", "AddActivitiesInfo actid {0}", data.activities_id);
        var allActivitys = ConfigMgr.Instance.getTable("activity_center");
        // Activities whose id is not in the activity_center table are ignored, and no event is
        // dispatched.
        if (!allActivitys.ContainsKey(data.activities_id.ToString()))
            return;
        // The old copy and its timer are removed first, so re-adding the same id never duplicates
        // entries or timers.
        LimitActivitiesDatas.RemoveAll(x => { return x.activities_id == data.activities_id; });
        NewLimitActivitiesDatas.RemoveAll(x => { return x.activities_id == data.activities_id; });

        int oldTimerId;
        if (timerList.TryGetValue(data.activities_id, out oldTimerId))
        {
            TimerMgr.Instance.RemoveTimer(oldTimerId);
        }
        timerList.Remove(data.activities_id);

        // States 1 and 2 both put the activity back and start a new countdown; any other state
        // leaves it removed.
        if (data.activities_tate == 1)
        {
            LimitActivitiesDatas.Add(data);
            NewLimitActivitiesDatas.Add(data);
            UpActivitesTimer(data);
        }
        else if (data.activities_tate == 2)
        {
            LimitActivitiesDatas.Add(data);
            NewLimitActivitiesDatas.Add(data);
            UpActivitesTimer(data);
        }
        // Code 4 is sent only when the state is 0 and no activities remain; every other case,
        // including unknown states, sends 2.
        if (data.activities_tate == 0 && LimitActivitiesDatas.Count <= 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(GameEvent.RSP_NO_ACTIVITES, 4));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(GameEvent.RSP_NO_ACTIVITES, 2));
        }
        // Dispatched for every accepted update, including ones that just removed the activity.
        EventMgr.Instance.DispatchEvent(new CoreEvent<proto.new_message.LimitActivitiesInfo>(GameEvent.RSP_ADD_LIMIT_ACTIVITY, data));
    }

    private void RefreshNewLimitActivitiesDatas(proto.new_message.s2c_limit_activities_info_response response)
    {
        //romove 
        for (int i = NewLimitActivitiesDatas.Count - 1; i >= 0; i--)
        {
            if (response.activities_list.FindIndex(item => item.activities_id == NewLimitActivitiesDatas[i].activities_id) > -1)
            {
                NewLimitActivitiesDatas.RemoveAt(i);
            }
        }
        for (int i = 0, num = response.activities_list.Count(); i < num; i++)
        {//add
            if (NewLimitActivitiesDatas.FindIndex(item => item.activities_id == response.activities_list[i].activities_id) > -1)
            {
            }
        }
        NewLimitActivitiesDatas.Clear();
        NewLimitActivitiesDatas.AddRange(response.activities_list);


    }

    private List<proto.new_message.LimitActivitiesInfo> MergeActivities(proto.new_message.s2c_limit_activities_info_response response)
    {
        //romove 
        for (int i = NewLimitActivitiesDatas.Count - 1; i >= 0; i--)
        {
            if (response.activities_list.FindIndex(item => item.activities_id == NewLimitActivitiesDatas[i].activities_id) > -1)
            {
                NewLimitActivitiesDatas.RemoveAt(i);
            }
        }
        for (int i = 0, num = response.activities_list.Count(); i < num; i++)
        {//add
            if (NewLimitActivitiesDatas.FindIndex(item => item.activities_id == response.activities_list[i].activities_id) > -1)
            {
            }
        }
        NewLimitActivitiesDatas.Clear();
        NewLimitActivitiesDatas.AddRange(response.activities_list);

        return null;
    }

    public void LimitActivitiesInfoResponse(byte[] msg)
    {
        proto.new_message.s2c_limit_activities_info_response response = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_limit_activities_info_response>(msg);

        //移除没有的活动
        for (int i = NewLimitActivitiesDatas.Count - 1; i >= 0; i--)
        {
            // Drops cached "new" entries whose ids the server no longer lists.
            int index = response.activities_list.FindIndex(item => item.activities_id == NewLimitActivitiesDatas[i].activities_id);

            if (index == -1)
            {
                NewLimitActivitiesDatas.RemoveAt(i);
            }
        }
        // Does the same for the current list, so both lists end up holding only server-listed ids.
        for (int i = LimitActivitiesDatas.Count - 1; i >= 0; i--)
        {
            uint actid = LimitActivitiesDatas[i].activities_id;
            var index = response.activities_list.FindIndex(item => item.activities_id == actid);
            if (index == -1)
            {
                LimitActivitiesDatas.RemoveAt(i);
            }
        }
        for (int i = 0, num = response.activities_list.Count(); i < num; i++)
        {
            //添加详细的活动
            var index = LimitActivitiesDatas.FindIndex(item => item.activities_id == response.activities_list[i].activities_id);

            if (index > -1)
            {//有
                var limitActivity = LimitActivitiesDatas[index];
                var serAct = response.activities_list[i];
                // All four fields must match for the entry to count as unchanged; if any differs,
                // the entry is replaced in NewLimitActivitiesDatas.
                if (limitActivity.activities_id == serAct.activities_id
                    && limitActivity.activities_score == serAct.activities_score
                    && limitActivity.activities_tate == serAct.activities_tate
                    && limitActivity.stage_level == serAct.stage_level)
                {
                    //没有变化
                }
                else
                {//不一样就要cache
                    NewLimitActivitiesDatas.RemoveAll(x => { return x.activities_id == serAct.activities_id; });
                    NewLimitActivitiesDatas.Add(response.activities_list[i]);
                }
                // The server object always replaces the cached one, so later score updates and
                // timers act on the new object.
                LimitActivitiesDatas[index] = response.activities_list[i];
            }
            else
            {//添加
                // Ids not seen before go into both lists.
                NewLimitActivitiesDatas.Add(response.activities_list[i]);
                LimitActivitiesDatas.Add(response.activities_list[i]);
            }
        }
        // All timers are cleared and rebuilt below, so the countdown restarts from the server's
        // activities_life_time.
        RemoveAllTime();
        if (response.activities_list == null || response.activities_list.Count <= 0)
        {
            // An empty list sends code 4 and starts no timers.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(GameEvent.RSP_NO_ACTIVITES, 4));
        }
        else
        {
            for (int i = 0; i < LimitActivitiesDatas.Count; i++)
            {
                UpActivitesTimer(LimitActivitiesDatas[i]);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(GameEvent.RSP_NO_ACTIVITES, 2));
        }
    }

    /// <summary>
    ///清计时器
    /// </summary>
    void RemoveAllTime() 
    {
        // Each timer is cancelled while iterating, and the map is cleared only afterwards, so
        // nothing is removed from it during the loop.
        foreach (var timeid in timerList)
        {
            TimerMgr.Instance.RemoveTimer(timeid.Value);
        }
        timerList.Clear();
    }

    /// <summary>
    /// 更新单个活动
    /// </summary>
    public void UpLimitActivitiesInfoResponse(byte[] msg)
    {
        proto.new_message.s2c_new_limit_activities_info_response response = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_new_limit_activities_info_response>(msg);

        AddActivitiesInfo(response.activities_data);
    }

    /// <summary>
    /// 活动倒计时
    /// </summary>
    void UpActivitesTimer(proto.new_message.LimitActivitiesInfo activities)
    {
        // The callback captures the same object held in the lists, so the decrement is visible
        // there. For a life time of 3, calls move it 3→2→1→0, and the fourth call removes the
        // activity and returns false.
        int TimerId = TimerMgr.Instance.AddTimer(() =>
        {
            if (activities.activities_life_time <= 0)
            {
                // Only the map entry is removed here; RemoveTimer is not called for this timer.
                timerList.Remove(activities.activities_id);
                LimitActivitiesDatas.RemoveAll(x => { return x.activities_id == activities.activities_id; });
                NewLimitActivitiesDatas.RemoveAll(x => { return x.activities_id == activities.activities_id; });
                if (LimitActivitiesDatas.Count <= 0)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(GameEvent.RSP_NO_ACTIVITES, 4));
                }
                return false;
            }
            else
            {
                activities.activities_life_time -= 1;
                return true;
            }
        },0,1);
        // Overwrites any earlier timer id for the activity; callers cancel the old timer first.
        timerList[activities.activities_id] = TimerId;
    }

    /// <summary>
    /// 更新限时活动积分
    /// </summary>
    public void UpLimitActivitiesScore(string attri)
    {
        Log.DTag("limit", "UpLimitActivitiesScore json:{0}", attri);
        if (String.IsNullOrEmpty(attri))
            return;
        // Expects a JSON array of objects with event_id and score; ids with no matching activity
        // are skipped.
        JsonData alist = JsonMapper.ToObject(attri);
        int eventId;
        int score;
        proto.new_message.LimitActivitiesInfo data ;
        foreach (JsonData each in alist)
        {

            eventId = int.Parse(each["event_id"].ToString());
            score = int.Parse(each["score"].ToString());
            data = LimitActivitiesDatas.Find(x => { return x.activities_id == eventId; });
            if (data != null)
            {
                data.activities_score = (uint)score;
            }
        }

        // Code 1 is dispatched even if no activity matched.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(GameEvent.RSP_NO_ACTIVITES, 1));

    }
    /// <summary>
    /// 全更新限时活动积分
    /// </summary>
    public void UpLimitActivitiesScoreEx(string attri)
    {
        // Only logs the payload; no score is changed.
        Log.ETag("limit", "UpLimitActivitiesScore json:{0}", attri);
    }

    public List<ItemMgr.ItemStrByItemUse> GetCurActivitAward(string id)
    {
        List<ItemMgr.ItemStrByItemUse> awardStrlist = new List<ItemMgr.ItemStrByItemUse>();
        // The id must exist in item_reward, because the table indexer is used directly.
        var getItem = ConfigMgr.Instance.getTable("item_reward")[id];

        string str = getItem["reward_item"];
        // Each parsed reward supplies a type, id and count, copied one-to-one into the result.
        List<RewardListItem> reList = StringExtend.ParseItemData(str);

        for (int i = 0, num = reList.Count; i < num; i++)
        {
            ItemMgr.ItemStrByItemUse getAward = new ItemMgr.ItemStrByItemUse {
                ItemType = reList[i].ItemType,
                ItemId = reList[i].ItemId,
                ItemCount = reList[i].ItemCount
            };
            awardStrlist.Add( getAward);
        }
        return awardStrlist;
    }
    public List<ItemMgr.ItemStrByItemUse> GetCurActivitScore(string id, int level)
    {
        // Levels below 5 return an empty list without reading config.
        if (level < 5)
        {
            return new List<ItemMgr.ItemStrByItemUse>();
        }
        List<ItemMgr.ItemStrByItemUse> awardStrlist = new List<ItemMgr.ItemStrByItemUse>();
        Dictionary<string, string> table = ConfigMgr.Instance.getLine(id, "time_limited_event");
        if (table == null)
        {
            return awardStrlist;
        }
        if (!table.ContainsKey("event_stage" + level))
        {
            Log.ETag( "cfg", "time_limited_event表中不包含{0}字段", "event_stage" + level);
            return awardStrlist;
        }
        else
        {
            string str = table["event_stage" + level];
            if (String.IsNullOrEmpty(str))
            {
                Log.ETag("cfg", "内容为空,表名:time_limited_event,字段:{0},id:{1}", "event_stage" + level, id);
                return awardStrlist;
            }

            // Items are separated by ';'. For each item, the first and last character are dropped
            // and the rest is split on ':' into count and id, so "[5:1001]" gives count 5 and id
            // 1001.
            string[] curItems = str.Split(';');
            for (int i = 0; i < curItems.Length; i++)
            {
                str = curItems[i].Substring(1, curItems[i].Length-2);

               string[] curstds = str.Split(':');

                // Pieces without exactly one ':' are logged and skipped; non-numeric parts make
                // int.Parse throw.
                if (curstds.Length != 2)
                {
                   Log.ETag("cfg", "格式异常,表名:time_limited_event,字段:{0},id:{1},内容:{2}", "event_stage" + level, id, str);
                    continue;
                }

                ItemMgr.ItemStrByItemUse getAward = new ItemMgr.ItemStrByItemUse
                {
                    ItemId = int.Parse(curstds[1]),
                    ItemCount = int.Parse(curstds[0])
                };

                awardStrlist.Add(getAward);
            }
            return awardStrlist;
        }
    }
    //活动积分获取
    public Dictionary<string, string> GetCurActivitGetScore(string id)
    {
        Dictionary<string, string> awardStrlist = new Dictionary<string, string>();
        var getItem = ConfigMgr.Instance.getTable("time_limited_event")[id];
        string str = (getItem["event_condition"]);
        // event_condition holds '#'-separated condition ids. Each one maps its localized
        // score_word_key text to its score_num; if two texts are the same, the later value
        // overwrites the earlier.
        var curItems = str.Split('#');
        for (int i = 0; i < curItems.Length; i++)
        {
            awardStrlist[I18N.T(ConfigMgr.Instance.getValue(curItems[i], "score_word_key", "time_limited_event_condition"))] = ConfigMgr.Instance.getValue(curItems[i], "score_num", "time_limited_event_condition");
        }
        return awardStrlist;
    }
}
