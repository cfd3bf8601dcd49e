/*
 * Keeps the client's copy of the alliance barracks: the soldier types built or donated, running
 * totals, and the one build that is counting down. A request through Send_Barracks_Request is
 * answered by Barracks_Request_Response, which fills a dictionary keyed by arms id plus a list in
 * arrival order, starts a one-second countdown and opens the barracks UI. When a countdown runs
 * out, Send_Creat_Arms_Request counts the finished soldiers, and Creat_Arms_Response begins the
 * next build. Barracks_Update_Donate takes in donation updates from the server, and
 * Client_Update_Donate takes off the local donation.
 */
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;

public class AllianceBarracksData
{
    private AllianceBarracksData()
    {
        this.barracksDatas = new Dictionary<int, BarracksData>();
        this.barracks = new List<BarracksData>();
        this.UpDonateNun = false;
        this.UpCreateArms = false;
    }

    private static AllianceBarracksData inst = null;

    /// <summary>
    /// Builds the single instance on first read; the constructor is private, so all callers share
    /// this one object and its state.
    /// </summary>
    public static AllianceBarracksData Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new AllianceBarracksData();
            }
            return inst;
        }
    }

    /// <summary>
    /// A value type, so any entry taken from barracksDatas or barracks is a copy and a change must
    /// be written back, as Client_Update_Donate does.
    /// </summary>
    public struct BarracksData
    {
        /// <summary>
        /// 兵种ID
        /// </summary>
        public int armsId;

        /// <summary>
        /// 创建倒计时、
        /// </summary>
        public long createTimer;

        /// <summary>
        /// 当前建筑兵的数量
        /// </summary>
        public int createnumber;

        /// <summary>
        /// 拥有帮助士兵数
        /// </summary>
        public int donateNumber;

        /// <summary>
        /// 本轮次创建数量
        /// </summary>
        public int newCreateNumber;
    }

    public struct BarracksLog
    {
        /// <summary>
        /// 兵营log类型
        /// <para>BarracksLogType.Created 自己的城堡创建士兵</para>
        /// <para>BarracksLogType.Donate  自己古捐了士兵并删除</para>
        /// </summary>
        public BarracksLogType logType;

        /// <summary>
        /// 谁捐的
        /// </summary>
        public string name;

        /// <summary>
        /// 捐赠哪种士兵
        /// </summary>
        public uint armsId;

        /// <summary>
        /// 捐赠数量
        /// </summary>
        public uint armsNumber;

        /// <summary>
        /// 时间
        /// </summary>
        public long logTimer;
    }

#region  兵营数据字段
    /// <summary>
    /// Latest entry for each arms id; a later write for the same id replaces the earlier one.
    /// </summary>
    private Dictionary<int, BarracksData> barracksDatas;
    /// <summary>
    /// Entries in the order they were added; the last one is the fallback for creataData when
    /// nothing is building.
    /// </summary>
    private List<BarracksData> barracks;
#endregion

    /// <summary>
    /// 更新兵营数据消息标记
    /// </summary>
    public bool UpDonateNun
    {
        get;
        set;
    }

    /// <summary>
    /// 是否可以创建
    /// </summary>
    public bool UpCreateArms
    {
        get;
        set;
    }

    public int ArmsDonateNum
    {
        get;
        private set;
    }

    public int ArmsCreateNum
    {
        get;
        private set;
    }

#region 建筑队列
    /// <summary>
    /// 当前建筑队列数据
    /// </summary>
    public BarracksData creataData = default(BarracksData);

    /// <summary>
    /// Handle of the timer started by Creat_Arms_Response; -1 means no such timer is running.
    /// </summary>
    private int upArms = -1;
#endregion

    /// <summary>
    /// The dictionary entry is overwritten, but List.Contains uses struct equality over all five
    /// fields, so a copy with new counts is added next to the older one instead of replacing it.
    /// </summary>
    private void AddBarracksData(BarracksData barracksData)
    {
        this.barracksDatas[barracksData.armsId] = barracksData;
        if (!this.barracks.Contains(barracksData))
        {
            this.barracks.Add(barracksData);
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<BarracksData>(ECoreEventType.EID_Alliance_Create_Arms_Over, barracksData));
    }

    /// <summary>
    /// 请求或更新 兵营数据
    /// <para>当 UpDonateNun == true 时 才会请求更新</para>
    /// <para>当 call == null 时 默认为 Barracks_Request_Response，即打开兵营界面请求</para>
    /// </summary>
    public void Send_Barracks_Request(NetCall call = null)
    {
        // A caller that passes its own callback only gets a request when UpDonateNun was set; a
        // null callback always sends.
        if (call != null && !this.UpDonateNun)
        {
            return;
        }

        if (call == null)
        {
            call = new NetCall(Barracks_Request_Response);
        }

        // Cleared before sending, so a second callback request sent before the flag is set again
        // returns at once.
        this.UpDonateNun = false;

        byte[] buffer = null;

        c2s_alliance_barracks_info_request request = new c2s_alliance_barracks_info_request();
        request.city_id = (uint)DataMgr.CCastleGuid;

        buffer = Serialize.GetProtocolBuffer<c2s_alliance_barracks_info_request>(request);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_alliance_barracks_info_request, buffer, call);
    }

#region 兵营数据请求操作
    /// <summary>
    /// Handle of the countdown started by Barracks_Request_Response; -1 means none has been
    /// started.
    /// </summary>
    private int upStart = -1;

    private void Barracks_Request_Response(byte[] msg)
    {
        s2c_alliance_barracks_info_response response =
            Serialize.Gamelogic_Deserialize<s2c_alliance_barracks_info_response>(msg);

        if (response.error_code == 0)
        {
            // The totals are rebuilt from zero by summing every entry in this response.
            this.ArmsDonateNum = 0;
            this.ArmsCreateNum = 0;
            int len = response.barracks_info.Count;

            hireData.cityId = (int)response.city_id;
            hireData.curHire = response.cur_hire;
            hireData.maxHire = response.max_hire;

            for (int i = 0; i < len; i++)
            {
                var arms = response.barracks_info[i];
                BarracksData data = new BarracksData
                {
                    armsId = (int)arms.armsId,
                    createnumber = (int)arms.createnumber,
                    createTimer = arms.createTimer,
                    donateNumber = (int)arms.donateNumber,
                    newCreateNumber = arms.buildnumber
                };

                this.ArmsDonateNum += data.donateNumber;
                this.ArmsCreateNum += data.createnumber;

                // 兵营
                if (data.createTimer > 0)
                {
                    // creataData is not cleared before the loop, so if several entries have a
                    // running timer, the last one wins.
                    this.creataData = data;

                    // Both countdown timers are removed before a new one starts, so only one timer
                    // decrements creataData at a time.
                    if (upStart != -1)
                    {
                        TimerMgr.Instance.RemoveTimer(this.upStart);
                    }

                    if (upArms != -1)
                    {
                        TimerMgr.Instance.RemoveTimer(this.upArms);
                        this.upArms = -1;
                    }

                    // Each tick takes one second off creataData.createTimer, returning true while
                    // time remains and false once it drops below zero. With createTimer 3, the
                    // ticks give 2, 1, 0 and then -1, and on that fourth tick the build is
                    // finished only if UpCreateArms is set.
                    this.upStart = TimerMgr.Instance.AddTimer(() =>
                    {
                        creataData.createTimer--;

                        if (creataData.createTimer < 0)
                        {
                            if (this.UpCreateArms)
                            {
                                this.Send_Creat_Arms_Request();
                            }

                            return false;
                        }

                        return true;
                    }, 0f, 1f, 0f);
                }

                this.barracksDatas[(int)arms.armsId] = data;
                this.barracks.Add(data);
            }

            // When no entry was building and none was left from before, the last listed entry is
            // shown as the current one.
            if (this.creataData.armsId <= 0 && this.barracks.Count > 0)
            {
                this.creataData = this.barracks[this.barracks.Count - 1];
            }

            UIMgr.Instance.Open(EUIPage.UI_Alliance_Barracks);
        }
        else
        {
            Log.E(string.Format("Barracks Request Error Id Is {0}", response.error_code));
        }
    }
#endregion

#region 发送兵营消息
    /// <summary>
    /// 创建 兵
    /// </summary>
    public void Send_Creat_Arms_Request()
    {
        // 没有需要创建的兵即退出
        if (this.creataData.armsId <= 0)
        {
            return;
        }

        // UpCreateArms is cleared first, so a timer that is still running cannot send this request
        // a second time.
        this.UpCreateArms = false;
        // 兵生产完毕
        this.creataData.createTimer = 0;
        // 显示兵数量
        this.creataData.createnumber += this.creataData.newCreateNumber;
        // The running total grows by the batch size. For example, createnumber 10 with
        // newCreateNumber 5 gives 15, and ArmsCreateNum rises by 5.
        ArmsCreateNum += creataData.newCreateNumber;
        // 记录生产士兵
        this.AddBarracksData(this.creataData);
        // 防止生产完继续创建
        this.creataData.armsId = 0;

        byte[] buffer = null;
        c2s_alliance_barracks_create_arms_request request = new c2s_alliance_barracks_create_arms_request();
        buffer = Serialize.GetProtocolBuffer<c2s_alliance_barracks_create_arms_request>(request);

        // The request has no fields; Creat_Arms_Response then starts the next build or falls back
        // to the last entry.
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_alliance_barracks_create_arms_request, buffer, new NetCall(Creat_Arms_Response));
    }

    public void Send_Barracks_Log_Request()
    {
    }

#endregion

#region 消息处理

#region 请求兵营日志消息
    private void Barracks_Log_Request_Response(byte[] msg)
    {
    }
#endregion

#region 更新消息
    /// <summary>
    /// Handles a server push that has the same shape as the barracks info response, and updates
    /// donation counts without reopening the UI.
    /// </summary>
    public void Barracks_Update_Donate(byte[] msg)
    {
        s2c_alliance_barracks_info_response response =
            Serialize.Gamelogic_Deserialize<s2c_alliance_barracks_info_response>(msg);
        if (response.error_code == 0)
        {
            int len = response.barracks_info.Count;
            List<BarracksData> list = new List<BarracksData>();

            for (int i = 0; i < len; i++)
            {
                var arms = response.barracks_info[i];
                BarracksData data = new BarracksData
                {
                    armsId = (int)arms.armsId,
                    createnumber = (int)arms.createnumber,
                    createTimer = arms.createTimer,
                    donateNumber = (int)arms.donateNumber,
                    newCreateNumber = arms.buildnumber
                };

                // Only types that still have donated soldiers go into the event payload.
                if (data.donateNumber > 0)
                {
                    list.Add(data);
                }

                if (this.barracksDatas.ContainsKey(data.armsId))
                {
                    // The total is moved by the difference. An old donateNumber of 10 and a new
                    // one of 4 lower ArmsDonateNum by 6.
                    this.ArmsDonateNum -= this.barracksDatas[data.armsId].donateNumber;

                    this.ArmsDonateNum += (int)arms.donateNumber;

                    this.barracksDatas[(int)arms.armsId] = data;

                    int index = this.barracks.FindIndex((x) =>
                    {
                        return x.armsId == data.armsId;
                    });

                    // Only the first list entry with this arms id is replaced; FindIndex returns
                    // -1 if none matches.
                    if (index >= 0)
                    {
                        this.barracks[index] = data;
                    }
                }
                else
                {
                    // A type not seen before is added to both collections and its donations to the
                    // total.
                    this.ArmsDonateNum += data.donateNumber;
                    this.barracksDatas[(int)arms.armsId] = data;
                    this.barracks.Add(data);
                }
            }

            EventMgr.Instance.DispatchEvent(new CoreEvent<List<BarracksData>>(ECoreEventType.EID_Alliance_Update_Donate, list));
        }
        else
        {
            Log.E(string.Format("Barracks Request Error Id Is {0}", response.error_code));
        }
    }
#endregion

#region 兵营创建返回消息
    /// <summary>
    /// A positive armsId starts a new build; otherwise the last barracks entry becomes the current
    /// one for display.
    /// </summary>
    private void Creat_Arms_Response(byte[] msg)
    {
        s2c_alliance_barracks_create_arms_response response =
            Serialize.Gamelogic_Deserialize<s2c_alliance_barracks_create_arms_response>(msg);

        if (response.error_code == 0)
        {
            if (response.armsId > 0)
            {
                this.UpCreateArms = true;
                BarracksData cached;
                // If the id is not cached, TryGetValue leaves cached at default, so the existing
                // counts start at zero.
                this.barracksDatas.TryGetValue(response.armsId, out cached);
                this.creataData = new BarracksData
                {
                    armsId = response.armsId,
                    createnumber = cached.createnumber,
                    donateNumber = cached.donateNumber,
                    newCreateNumber = response.createNumber,
                    createTimer = response.createTimer
                };

                // Any earlier build timer is replaced; its tick works the same way as the one in
                // Barracks_Request_Response.
                if (upArms != -1)
                {
                    TimerMgr.Instance.RemoveTimer(this.upArms);
                }

                // 创建兵倒计时
                upArms = TimerMgr.Instance.AddTimer(() =>
                {
                    creataData.createTimer--;

                    if (creataData.createTimer < 0)
                    {
                        if (this.UpCreateArms)
                        {
                            this.Send_Creat_Arms_Request();
                        }

                        return false;
                    }

                    return true;
                }, 1f, 1f, 0f);
            }
            else if (this.barracks.Count > 0)
            {
                // creataData is left as it was when the barracks list is empty.
                this.creataData = this.barracks[this.barracks.Count - 1];
            }

            // Listeners get the current build state both when a build starts and when it falls
            // back.
            EventMgr.Instance.DispatchEvent(new CoreEvent<BarracksData>(ECoreEventType.EID_Alliance_Create_Arms, this.creataData));
        }
        else
        {
            Log.E(string.Format("Creat Arms Error Id Is {0}", response.error_code));
        }
    }
#endregion
#endregion

#region 客户端 更新

#region 捐赠
    public DonateArms ClientDonateArms = default(DonateArms);

    public struct DonateArms
    {
        public int armsId;
        public int armsNumber;
    }

    /// <summary>
    /// Takes a donation already made on the client off the cached counts, then sends the same
    /// update event as a server push.
    /// </summary>
    public void Client_Update_Donate()
    {
        // 没有捐赠
        if (this.ClientDonateArms.armsId <= 0)
        {
            return;
        }

        List<BarracksData> list = new List<BarracksData>();
        // The keys are copied first because the loop writes to barracksDatas, and writing to a
        // dictionary while enumerating it directly throws.
        List<int> keys = new List<int>(this.barracksDatas.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            BarracksData barracks = this.barracksDatas[keys[i]];
            if (barracks.armsId == this.ClientDonateArms.armsId)
            {
                // For example, donateNumber 8 with armsNumber 3 leaves 5, and ArmsDonateNum falls
                // by 3 as well.
                barracks.donateNumber -= this.ClientDonateArms.armsNumber;
                this.ArmsDonateNum -= this.ClientDonateArms.armsNumber;
                this.barracksDatas[keys[i]] = barracks;
            }

            // The check uses the value after subtraction, so a type donated down to zero is left
            // out of the event list.
            if (barracks.donateNumber > 0)
            {
                list.Add(barracks);
            }
        }

        // Only the count is reset, not armsId, so calling again subtracts nothing but still sends
        // the event.
        this.ClientDonateArms.armsNumber = 0;

        EventMgr.Instance.DispatchEvent(new CoreEvent<List<BarracksData>>(ECoreEventType.EID_Alliance_Update_Donate, list));
    }
#endregion
#endregion


    /// <summary>
    /// 获取帮助士兵列表
    /// </summary>
    public List<BarracksData> GetDonateInfo()
    {
        // Returns copies of every type with donations, in dictionary order.
        var enumrator = this.barracksDatas.GetEnumerator();

        var arms = new List<AllianceBarracksData.BarracksData>();

        while (enumrator.MoveNext())
        {
            if (enumrator.Current.Value.donateNumber > 0)
            {
                arms.Add(enumrator.Current.Value);
            }
        }

        return arms;
    }

    /// <summary>
    /// 士兵列表 默认按 兵营等级分类
    /// </summary>
    public Dictionary<int, List<BarracksData>> GetBarracksData()
    {
        // Groups the soldier types that have built or donated soldiers by the "lv" value in the
        // fight_arms config; int.Parse throws if that value is not numeric.
        var enumrator = this.barracksDatas.GetEnumerator();

        Dictionary<int, List<BarracksData>> datas = new Dictionary<int, List<BarracksData>>();
        while (enumrator.MoveNext())
        {
            // 如果即没有帮助士兵 也没有建筑的士兵 不显示
            if (enumrator.Current.Value.createnumber <= 0 && enumrator.Current.Value.donateNumber <= 0)
            {
                continue;
            }

            // 兵营配置表等级
            List<BarracksData> list = null;
            int starNum = int.Parse(ConfigMgr.Instance.getValue(enumrator.Current.Value.armsId, "lv", "fight_arms"));
            if (!datas.TryGetValue(starNum, out list))
            {
                list = new List<BarracksData>();
                datas[starNum] = list;
            }

            list.Add(enumrator.Current.Value);
        }

        return datas;
    }

    /// <summary>
    /// 建筑队列 是否创建完成
    /// </summary>
    public float GetCreateTimer()
    {
        // Reads the castle level stored under building key 4, which throws KeyNotFoundException if
        // the key is absent.
        int caslte_level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[4];
        float totlteTime = float.Parse(ConfigMgr.Instance.getValue(caslte_level, "time", "union_build_barracks"));

        // Gives the fraction of the build done. With a total time of 60 and 15 left, the result is
        // (60 - 15) / 60 = 0.75.
        return (totlteTime - this.creataData.createTimer) / totlteTime;
    }


    /// <summary>
    /// 获取兵 上限值 limit
    /// </summary>
    public int GetUpperLimit()
    {
        int caslte_level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[4];
        // The cap is limit plus guard for this castle level. For example, limit 100 and guard 20
        // give 120.
        int upper = int.Parse(ConfigMgr.Instance.getValue(caslte_level, "limit", "union_build_barracks")) + int.Parse(ConfigMgr.Instance.getValue(caslte_level, "guard", "union_build_barracks"));

        return upper;
    }

    public int GetGuardNum()
    {
        int caslte_level = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[4];
        // Returns only the guard part of the cap that GetUpperLimit adds up.
        int guard = int.Parse(ConfigMgr.Instance.getValue(caslte_level, "guard", "union_build_barracks"));
        return guard;
    }

    public struct HireData
    {
        public int cityId;
        public long curHire;
        public long maxHire;
    }

    /// <summary>
    /// Filled from each barracks info response, holding the city id and the current and maximum
    /// hire values.
    /// </summary>
    public HireData hireData;
}
