/*
 * Holds the player's profile, VIP, alliance, growth-fund and friend state. It is filled from
 * server role_info messages by Parse, from another instance by UpdateInfo, or by single-field
 * setters. Setters such as UpdateUserName, UpdateUserGold, UpdateLeftFind and the generic
 * UpdateProperty compare the old and new values. When they differ, they publish
 * USER_ATTRIBUTE_CHANGED through TrigerPropertyChanged so listeners can refresh; plain setters
 * store silently. State kept across calls includes the VIP countdown timer id and the two friend
 * dictionaries, and several methods also write PlayerPrefs or the global
 * DataMgr.Instance.UserData. The constructor already dispatches events, so EventMgr must be usable
 * before an instance is created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using proto.new_message;

public class UserGameData
{
    /// <summary>
    /// Set by UpdateUserFriend to the count of every entry in Temp_AllprivateFriendsData, whether
    /// or not that friend is flagged Online.
    /// </summary>
    public int NumOnline;
    /// <summary>
    /// Id of the running VIP countdown timer; -1 means none has been started, and UpdateUserVipTime
    /// removes a timer only when this id is above zero.
    /// </summary>
    int _vipTimerId = -1;
    /// <summary>
    /// Friend list keyed by the friend's UserId; an add overwrites any existing entry, and each add
    /// or remove recounts NumOnline.
    /// </summary>
    public Dictionary<int, privateFriendData> Temp_AllprivateFriendsData = new Dictionary<int, privateFriendData>();
    /// <summary>
    /// Pending friend applications keyed by the applicant's UserId; changes here dispatch no event.
    /// </summary>
    public Dictionary<int, privateFriendData> Temp_FriendApplyList = new Dictionary<int, privateFriendData>();

    public UserGameData()
    {
        // Plain properties are zeroed directly, while the Update* calls below go through change
        // checks. UserName starts null, so UpdateUserName(string.Empty) counts as a change and
        // fires a UserName event. UpdateUserVipTime(0) always dispatches EFFECT_VIP_ATTR_CHANGE,
        // and the other calls match their defaults and stay silent.
        UserId = (0);
        HeadId = (0);
        HeadIcoEndTime = (0);
        KingId = (0);
        KingName = (string.Empty);
        KingTitle = (0);
        Level = (0);

        UpdateUserName(string.Empty);
        UpdateUserVipLv(0);
        UpdateUserVipPoint(0);
        UpdateUserVipTime(0);
        UpdateUserGold(0);
        UpdateUserPower(0);
        UpdateLeagueId(0);
        UpdateIsLeader(false);
        LeagueRank = 0;
        // HeroPoint must exist before UpdateHeroPoint runs, because that method updates it in
        // place.
        HeroPoint = new ResourceData(0);
        KillNum = 0;
        Sign = string.Empty;
        InternalId = 0;
        MilitaryId = 0;
        LeagueTag = string.Empty;
        MagicDust = 0;
        LessonStep = 0;
        AllianceConriTWeek = 0;
        AllianceConri = 0;
        AllianceExplotit = 0;
        Privilege = 0;
        PrivilegeExp = 0;
        LogUrl = string.Empty;
        LogUpload = 0;
        UID = string.Empty;
        // FirstPay is created once here; UpdateFirstPay later clears and refills this same list
        // instead of replacing it.
        FirstPay = new List<int>();   
    }
    public int UserId { get; private set; }
    public string UserName { get; private set; }

    public int KingId { get; private set; }
    public string KingName { get; private set; }
    public uint KingTitle { get; private set; }
    public int HeadId { get; set; }

    public int HeadIcoEndTime { get; set; }

    public int Level { get; private set; }
    public int VipLv { get; private set; }
    public long VipPoint { get; private set; }
    public long VipTime { get; private set; }
    public long ContinueLoginTime { get; private set; }
    public int WorkshopRefreshTime { get; set; }
    public int GetTrainArmyMinValue { get; set; }
    public string UID { get; set; }
    public void SetUserId(int userId)
    {
        UserId = userId;
    }

    public float WorkshopBuff
    {
        get
        {
            // Reads the magic info for DataMgr.CCastleGuid (the indexer throws if that key is
            // absent). For each card with a non-zero card_State it adds 5^rarity plus the card's
            // level, then adds magic_level*50 and a base of 100, and divides by 100. Example: one
            // card of rarity 2 and level 3 with magic_level 1 gives (25+3+50+100)/100 = 1.78; with
            // no counted cards and level 0 the result is 1.
            var info = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid];
            var sum = 0f;
            foreach (var key in info.Dic_UnLock_cards.Keys)
            {
                var card = info.Dic_UnLock_cards[key];
                if (card == null || card.card_State == 0)
                {
                    continue;
                }
                sum += Mathf.Pow(5, card.rarity);
                sum += card.level;
            }
            sum += info.magic_level * 50;
            sum += 100f;
            return sum/100;
        }
    }

    public long Gold { get; private set; }
    /// <summary>
    /// JSON array text that HasEvt searches; set only through UpdateProperty with the ClientAction
    /// case.
    /// </summary>
    public string ClientAction { get; private set; }
    public List<int> FirstPay { get; private set; }
    //玩家可用势力值
    public long Power { get; private set; }
    //玩家最大势力值
    public long MaxPower { get; private set; }
    public int LeagueId { get; private set; }
    public bool IsLeader { get; private set; }
    public int LeagueRank { get; private set; }
    public ResourceData HeroPoint { get; private set; }
    public int KillNum { get; private set; }
    public string Sign { get; private set; }
    public int InternalId { get; private set; }
    public int MilitaryId { get; private set; }
    public string LeagueTag { get; private set; }
    public int MagicDust { get; private set; }
    public string PayStr { get; private set; }
    //玩家新手引导步骤
    public int LessonStep { get; private set; }
    public int AllianceConriDay { get; private set; }
    public int AllianceConriTWeek { get; private set; }
    public int AllianceConriTWeekMax { get; private set; }
    public int AllianceConri { get; private set; }
    public int AllianceExplotit { get; private set; }
    public bool HadNotJoinAlliance { get; set; }
    //玩家帮助贡献
    public int AllianceHelpDonate { get; private set; }

    //玩家任务贡献
    public int AllianceTaskDonate { get; private set; }

    //玩家道具贡献
    public int AlliancePropDonate { get; private set; }

    //玩家金币捐献
    public int AllianceGoldDonate { get; private set; }

    //玩家资源捐献
    public int AllianceResDonate { get; private set; }

    //玩家联盟帮助时间缩短次数
    public int AllianceTimeHelpNum { get; set; }

    //玩家联盟帮助免费次数
    public int AllianceCardHelpNum { get; private set; }

    public int Privilege { get; set; }

    public long PrivilegeExp { get; set; }
    public int ZoneBuyTimes { get; set; }
    public int LoginDay { get; set; }
    public string LogUrl { get; private set; }
    public int LogUpload { get; private set; }

    /// <summary>
    /// The public setter skips the change event; UpdateLeftFind is the path that raises it.
    /// </summary>
    public int LeftFind { get; set; }

    //成长基金
    public s2c_get_found_info_response GrowthFundInfo { get; private set; }

    /// <summary>
    /// Null until the first Parse creates it.
    /// </summary>
    public List<int> RaceList { get; private set; }

    /// <summary>
    /// Publishes USER_ATTRIBUTE_CHANGED carrying the changed attribute and this instance. Any
    /// exception raised while dispatching is logged under the fatal tag and swallowed, so the
    /// calling setter still completes.
    /// </summary>
    private void TrigerPropertyChanged(UserGameDataAtt propName)
    {
        try
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<UserGameContext>(EventID.USER_ATTRIBUTE_CHANGED,
                new UserGameContext()
                {
                    Att = propName,
                    UserData = this
                }));
        }
        catch (Exception ex)
        {
            Log.ETag("fatal", "propName {0} msg {1}", propName, ex.Message);
        }




    }

    /// <summary>
    /// Copies the fields of another instance into this one. Values routed through Update* methods
    /// (name, VIP, gold, league, leader, rank, LeftFind) raise change events, while the rest are
    /// assigned silently. Gold is narrowed to int for UpdateUserGold.
    /// </summary>
    public void UpdateInfo(UserGameData userinfo)
    {
        UserId = userinfo.UserId;
        UpdateUserName(userinfo.UserName);
        KingId = userinfo.KingId;
        KingName = userinfo.KingName;
        KingTitle = userinfo.KingTitle;
        HeadId = userinfo.HeadId;
        UID = userinfo.UID;

        HeadIcoEndTime = userinfo.HeadIcoEndTime;

        Level = userinfo.Level;
        UpdateUserVipLv(userinfo.VipLv);
        UpdateUserVipPoint(userinfo.VipPoint);
        UpdateUserVipTime(userinfo.VipTime);
        UpdateUserGold((int)userinfo.Gold);
        UpdateUserPower(userinfo.Power);
        UpdateLeagueId(userinfo.LeagueId);
        UpdateIsLeader(userinfo.IsLeader);
        UpdateProperty(UserGameDataAtt.LeagueRank, LeagueRank, userinfo.LeagueRank);
        KillNum = userinfo.KillNum;
        Sign = userinfo.Sign;
        InternalId = userinfo.InternalId;
        MilitaryId = userinfo.MilitaryId;
        LeagueTag = userinfo.LeagueTag;
        MagicDust = userinfo.MagicDust;
        // Runs after Level is copied, so the seven-day activity state sees the new level.
        SevenDayData.Instance.UpdataActivityState(Level);
        LogUrl = userinfo.LogUrl;
        UpdateLeftFind(userinfo.LeftFind);
        // LogUpload is not stored on this instance; it is written to the game prefs debugMenu
        // value instead.
        GameMgr.Instance.m_prefsCfg.debugMenu = userinfo.LogUpload;

    }

    /// <summary>
    /// Sets the growth-fund red point. It is true when a row of the gold_jijin_cz table whose id
    /// equals found_id has a level that is not in get_list and not above the player's level.
    /// Example: found_id 2 with rows at levels 5 and 10, get_list {5} and player level 12 gives
    /// true. Without fund info the flag is false, and UpdateActs is called in every case.
    /// </summary>
    public void RefreshGrowthFundRedPoint()
    {
        var canGet = false;
        if (GrowthFundInfo != null)
        {
            var cfgId = ConfigMgr.Instance.get_All_key("gold_jijin_cz");
            for (int i = 0,imax = cfgId.Count; i < imax; i++)
            {
                var cid = cfgId[i];
                var cfg = ConfigMgr.Instance.getLine(cid, "gold_jijin_cz");
                if (cfg["id"] == GrowthFundInfo.found_id + string.Empty)
                {
                    var level = int.Parse(cfg["level"]);
                    // The level compared here comes from the global DataMgr.Instance.UserData, not
                    // necessarily from this instance.
                    if (!GrowthFundInfo.get_list.Contains(level) && level <= DataMgr.Instance.UserData.Level)
                    {
                        canGet = true;
                        break;
                    }
                }
            }
        }
        DataMgr.Instance.UpdateActs(GameActType.GrowthFund, canGet);
    }

    /// <summary>
    /// Parses a JSON array of integers into FirstPay; for example, [6,30] gives {6, 30}. Empty text
    /// or a non-array is logged and leaves the list as it was. An empty array also keeps the old
    /// contents, because the list is cleared only when there are elements to add. An element whose
    /// text is not an integer makes int.Parse throw.
    /// </summary>
    public void UpdateFirstPay(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            Log.ETag("cfg", "ClientAction is Empty");
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(value);
            if (jd.IsArray == false)
            {
                Log.ETag("cfg", "the json is not array");
            }
            else
            {
                if (jd.Count > 0)
                {
                    FirstPay.Clear();
                    for (int i = 0; i < jd.Count; ++i)
                    {
                        FirstPay.Add(int.Parse(jd[i].ToString()));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Generic setter. It computes the change flag from cur before storing will into the property
    /// picked by att, then fires the event if the two differed. The boxed value is unboxed with a
    /// cast to the property's own type, so T must match that type exactly (int for LeagueRank, long
    /// for Gold, bool for IsLeader) or an InvalidCastException is thrown. For an att without a
    /// case, only the comparison and the event run.
    /// </summary>
    public void UpdateProperty<T>(UserGameDataAtt att, T cur, T will)
    {
        bool changed = !will.Equals(cur);
        switch (att)
        {
            case UserGameDataAtt.LeagueRank:
                LeagueRank = (int)Convert.ChangeType(will, typeof(T));
                break;
            case UserGameDataAtt.Gold:
                Gold = (long)Convert.ChangeType(will, typeof(T));
                break;
            case UserGameDataAtt.IsLeader:
                IsLeader = (bool)Convert.ChangeType(will, typeof(T));
                break;
            case UserGameDataAtt.LeftFind:
                LeftFind = (int)Convert.ChangeType(will, typeof(T));
                break;
            case UserGameDataAtt.UserName:
                UserName = will.ToString();
                break;
            case UserGameDataAtt.VipLv:
                VipLv = (int)Convert.ChangeType(will, typeof(T));
                break;
            case UserGameDataAtt.VipPoint:
                VipPoint = (long)Convert.ChangeType(will, typeof(T));
                break;
            case UserGameDataAtt.VipTime:
                VipTime = (long)Convert.ChangeType(will, typeof(T));
                break;
            case UserGameDataAtt.LeagueId:
                LeagueId = (int)Convert.ChangeType(will, typeof(T));
                break;
            case UserGameDataAtt.ClientAction:
                ClientAction = will.ToString();
                break;
            case UserGameDataAtt.FirstPay:
                UpdateFirstPay(will.ToString());
                // FirstPay fires the event on every call, whatever cur and will are.
                changed = true;
                break;
        }
        if (changed)
        {
            TrigerPropertyChanged(att);
        }
    }


    /// <summary>
    /// Reports whether evtId appears in the ClientAction JSON array by comparing each element's
    /// text with the id's text; for example, ClientAction [3,7] with evtId 7 returns true. An empty
    /// or non-array ClientAction is logged and returns false.
    /// </summary>
    public bool HasEvt(int evtId)
    {
        bool ret = false;
        if (string.IsNullOrEmpty(ClientAction))
        {
            Log.I("cfg", "ClientAction is Empty");
        }
        else
        {
            JsonData jd = JsonMapper.ToObject(ClientAction);
            if (jd.IsArray == false)
            {
                Log.ETag("cfg", "the json is not array");
            }
            else
            {
                for (int i = 0; i < jd.Count; ++i)
                {
                    if (jd[i].ToString() == evtId.ToString())
                    {
                        ret = true;
                        break;
                    }
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Fills this instance from a server role_info. Core fields go through Update* methods where
    /// they exist, so real changes raise events. When reserve is not empty, it is parsed as a JSON
    /// object whose keys are all optional. isSelf decides whether pay_str is applied. A null rinfo
    /// only logs a warning.
    /// </summary>
    public void Parse(proto.new_message.role_info rinfo, bool isSelf = true)
    {
        if (rinfo != null)
        {
            UserId = (int)rinfo.role_id;
            UpdateUserName(rinfo.role_name);
            KingId = (int)rinfo.kingdom;
            KingName = rinfo.kingdom_name;
            HeadId = rinfo.headIcon;
            Level = rinfo.level;
            UpdateUserGold(rinfo.gold);
            UpdateUserVipLv(rinfo.vip_level);
            UpdateUserVipPoint(rinfo.vip_exp);
            UpdateUserVipTime(rinfo.vip_time_remaining);
            UpdateUserPower(rinfo.player_power);
            KingTitle = rinfo.kingdom_title;
            UpdateLeagueId((int)rinfo.league_id);
            UpdateIsLeader(rinfo.isleader == 1);
            UpdateProperty(UserGameDataAtt.LeagueRank, LeagueRank, rinfo.league_rank);
            KillNum = rinfo.kill_num;
            Sign = rinfo.signature;
            InternalId = rinfo.interior;
            MilitaryId = rinfo.military;
            LeagueTag = rinfo.league_tag;
            // RaceList is emptied on every parse so entries from an earlier role do not carry
            // over. When reserve is empty it stays empty, and the other reserve-driven fields keep
            // their previous values.
            if (RaceList == null)
            {
                RaceList = new List<int>();
            }
            else
            {
                RaceList.Clear();
            }
            if (rinfo.reserve != string.Empty)
            {
                JsonData result = JsonMapper.ToObject(rinfo.reserve);
                if (result.Contains("magic_dust"))
                {
                    // ToJson of a JSON number is its digit text, which int.Parse turns back into
                    // an int; the same approach is used for log_upload and left_find.
                    int dust = int.Parse(result["magic_dust"].ToJson());
                    MagicDust = dust;
                }

                if (result.Contains("pay_str"))
                {
                    if (isSelf)
                    {
                        // Writes to DataMgr.Instance.UserData rather than to this instance, then
                        // calls RePay on the SDK class.
                        DataMgr.Instance.UserData.PayStr = result["pay_str"].ToString();
                        GalveniaSDK.RePay();
                    }
                }

                if (result.Contains("log_url"))
                {
                    LogUrl = result["log_url"].ToString();

                }
                if (result.Contains("log_upload"))
                {
                    int value = int.Parse(result["log_upload"].ToJson());
                    LogUpload = value;
                }
			    if (result.Contains("first_pay_list"))
                {
                    // The array is passed on as JSON text, which UpdateFirstPay parses again.
                    UpdateFirstPay(result["first_pay_list"].ToJson());
                }
                if (result.Contains("open_id"))
                {
                    UID = result["open_id"].ToString();
                }

                // A present, non-empty HotURL is stored in PlayerPrefs as SERVER_RES_URL; an empty
                // or missing one deletes that key.
                if (result.Contains("HotURL"))
                {
                    string url = result["HotURL"].ToString();
                    if (string.IsNullOrEmpty(url))
                    {
                        PlayerPrefs.DeleteKey("SERVER_RES_URL");
                    }
                    else
                    {
                        PlayerPrefs.SetString("SERVER_RES_URL", url);
                    }

                }
                else
                {
                    PlayerPrefs.DeleteKey("SERVER_RES_URL");
                }
                // Only the presence of the key matters; its value is not read.
                if (result.Contains("log_level"))
                {
                    Log.DebugLevel = 1;
                }
                if (result.Contains("left_find"))
                {
                    UpdateLeftFind(int.Parse(result["left_find"].ToJson()));
                }
                else
                {
                    // Without left_find, the count falls back to 7.
                    UpdateLeftFind(7);
                }
                if (result.Contains("race_list"))
                {
                    JsonData names = result["race_list"];
                    for (int i = 0, imax = names.Count; i < imax; i++)
                    {
                        RaceList.Add((int)names[i]);
                    }
                }
                else
                {
                    RaceList = new List<int>();
                }
            }
            // _curLevel is saved even when reserve is empty, the same key that UpdateUserLevel
            // writes.
            PlayerPrefs.SetInt("_curLevel", rinfo.level);
        }
        else
        {
            Log.W("role_info 信息为空！");
        }
    }

    public void UpdateIsLeader(bool isLeader)
    {
        // The same compare, store and notify pattern as the other Update* setters: the event fires
        // only when the value actually differs.
        var changed = !(IsLeader == isLeader);
        IsLeader = isLeader;
        if (changed)
        {
            TrigerPropertyChanged(UserGameDataAtt.IsLeader);
        }
    }

    public void UpdateLeagueId(int id)
    {
        UpdateProperty(UserGameDataAtt.LeagueId,LeagueId,id);
    }

    public void UpdateUserLeagueRank(int rank)
    {
        UpdateProperty(UserGameDataAtt.LeagueRank, LeagueRank, rank);
    }

    /// <summary>
    /// Updates HeroPoint in place and dispatches UPDATE_HeroPoint only while the SpeedUp page is
    /// open.
    /// </summary>
    public void UpdateHeroPoint(long curRes, int outRes, long stroRes, int protRes)
    {
        HeroPoint.UpdateResNum(curRes, outRes, stroRes, protRes);
        if (UIMgr.Instance.GetPage(EUIPage.UI_SpeedUp) != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.UPDATE_HeroPoint, 0));
        }   
    }

    public void UpdateUserName(string userName)
    {
        // The current name starts null, so the first call always counts as a change.
        var changed = !userName.Equals(UserName);
        UserName = userName;
        if (changed)
        {
            TrigerPropertyChanged(UserGameDataAtt.UserName);
        }
    }

    public void UpdateUserGold(int gold)
    {
        // The int is compared against the long Gold and then widened into it.
        var changed = !(Gold == gold);
        Gold = gold;
        if (changed)
        {
            TrigerPropertyChanged(UserGameDataAtt.Gold);
        }
    }

    public void UpdateUserAttribute_TWeek(int arribute)
    {
        AllianceConriTWeek = arribute;
    }


    public void UpdateUserVipPoint(long vipPoint)
    {
        var changed = !(VipPoint == vipPoint);
        VipPoint = vipPoint;
        if (changed)
        {
            TrigerPropertyChanged(UserGameDataAtt.VipPoint);
        }
    }

    /// <summary>
    /// Stores the remaining VIP time, fires VipTime on change, always dispatches
    /// EFFECT_VIP_ATTR_CHANGE, and starts a new countdown when time remains.
    /// </summary>
    public void UpdateUserVipTime(long vipTime)
    {
        var changed = !(VipTime == vipTime);
        VipTime = vipTime;
        if (changed)
        {
            TrigerPropertyChanged(UserGameDataAtt.VipTime);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.EFFECT_VIP_ATTR_CHANGE, 0));
        // The older countdown is removed first so it does not keep decrementing VipTime alongside
        // the new one. When VipTime is zero, no new countdown is started.
        if (_vipTimerId > 0)
        {
            TimerMgr.Instance.RemoveTimer(_vipTimerId);
        }
        if (VipTime > 0)
        {
            if (TimeMgr.Instance != null)
            {
                // Each timer call raises the VIP time event, then lowers VipTime by one and
                // returns true; once VipTime is zero it returns false. Example: starting at 3,
                // calls leave 2, 1 and 0, and the fourth call returns false. These decrements
                // bypass UpdateUserVipTime, so they fire no property change event.
                _vipTimerId = TimerMgr.Instance.AddTimer(() =>
                {
                    EventSysteam.RaiseVipTimeChanged();
                    if (VipTime <= 0)
                    {
                        return false;
                    }
                    VipTime -= 1;
                    return true;
                }, 0, 1, 0);
            }
            else
            {
                Log.ETag("timer","TimeMgr.Instance is null");
            }
        }
    }

    public void UpdateUserVipLv(int vipLv)
    {
        // On a change to VIP level 2 through 5, an SDK event named vip plus the level is sent
        // (level 3 gives vip3) before the VipLv change event. Other levels, including decreases,
        // fire only the change event.
        var changed = !(VipLv == vipLv);
        VipLv = vipLv;
        if (changed)
        {
            string evtEffect = string.Empty;
            switch (vipLv)
            {
                case 2:
                case 3:
                case 4:
                case 5:
                    evtEffect = "vip" + vipLv;
                    break;
            }
            if (!string.IsNullOrEmpty(evtEffect))
            {
                GalveniaSDK.SendEvent(evtEffect);
            }
            TrigerPropertyChanged(UserGameDataAtt.VipLv);
        }
    }
    public void UpdateUserMaxPower(long maxPower)
    {
        MaxPower = maxPower;
    }

    public void UpdateUserContinueLoginTime(long loginTime)
    {
        ContinueLoginTime = loginTime;
    }

    public void UpdateUserAttribute_TDay(int arribute)
    {
        AllianceConriDay = arribute;
    }

    public void UpdateUserAttribute_TWeek_Max(int arribute)
    {
        AllianceConriTWeekMax = arribute;
    }

    public void Update_PLAYER_HELP_CONTRIBUTE(int arribute)
    {
        AllianceHelpDonate = arribute;
    }

    public void Update_PLAYER_TASK_CONTRIBUTE(int arribute)
    {
        AllianceTaskDonate = arribute;
    }

    public void Update_DONATE_ITEM_CONTRIBUTE(int arribute)
    {
        AlliancePropDonate = arribute;
    }

    public void Update_DONATE_GLOD_CONTRIBUTE(int arribute)
    {
        AllianceGoldDonate = arribute;
    }

    public void Update_DONATE_RES_CONTRIBUTE(int arribute)
    {
        AllianceResDonate = arribute;
    }

    /// <summary>
    /// Unlike the other contribution setters, this one and UpdateUserExploit dispatch
    /// REFRESH_FRIEND, with 0 here and 1 for exploit.
    /// </summary>
    public void UpdateUserAttribute_Num(int arribute)
    {
        AllianceConri = arribute;
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.REFRESH_FRIEND, 0));
    }

    public void UpdateUserExploit(int arribute)
    {
        AllianceExplotit = arribute;
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.REFRESH_FRIEND, 1));
    }

    public void UpdateUserPower(long power)
    {
        // Power is stored without a change event.
        Power = power;
    }

    //玩家等级升级
    public void UpdateUserLevel(int level)
    {
        // Only a rise counts as a change: it requests limited-activity info and, at levels 3, 5, 6
        // and 8, sends an SDK event. The level-up view, the seven-day refresh and PLAYER_LEVEL_UP
        // run on every call, including one with the same or a lower level.
        bool changed = false;
        if (Level < level)
        {
            LimitActivitiesData.Instance.LimitActivitiesInfoRequest();
            changed = true;
        }
        PlayerPrefs.SetInt("_curLevel", level);
        Level = level;
        if (changed)
        {
            string evtEffect = string.Empty;
            switch (level)
            {
                case 3:
                    evtEffect = "upgradeRole_l3";
                    break;
                case 5:
                    evtEffect = "upgradeRole_l5";
                    break;
                case 6:
                    evtEffect = "upgradeRole_l6";
                    break;
                case 8:
                    evtEffect = "upgradeRole_l8";
                    break;
            }
            if (!string.IsNullOrEmpty(evtEffect))
            {
                GalveniaSDK.SendEvent(evtEffect);
            }
        }
        UIMgr.Instance.RewardViewMgr.UserLevelUpView(level);
        SevenDayData.Instance.UpdataActivityState(Level);

        // From level 21 on, the building progress display is switched off.
        if (level >= 21)  
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventID.UI_BUILD_SHOW_PROGRESS, false));
        }
        
        Log.I("player", "user level up to {0}", level);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.PLAYER_LEVEL_UP, level));
    }


    //玩家所做的新手引导
    public void UpdateUserLessonStep(int step)
    {
        // A negative saved step is logged and replaced by step 410.
        if (step >= 0)
        {
            LessonStep = step;
        }
        else
        {
            Log.ETag("guide","上次保存的step错误,{0}",step);
            LessonStep = 410;
        }        
    }

    //联盟名字
    public void UpdateUser_LeagueTag(string lTag)
    {
        LeagueTag = lTag;
    }

    //联盟帮助缩短时间
    public void UpdateUser_LeagueTIME_HELP_NUM(int helpNum)
    {
        AllianceTimeHelpNum = helpNum;
    }

    //联盟帮助免费数量
    public void UpdateUser_LeagueCARD_HELP_NUM(int helpNum)
    {
        AllianceCardHelpNum = helpNum;
    }

    /// <summary>
    /// Stores the fund response and immediately recomputes the red point from it.
    /// </summary>
    public void UpdateGrowthFundInfo(s2c_get_found_info_response fundInfo)
    {
        GrowthFundInfo = fundInfo;
        RefreshGrowthFundRedPoint();
    }

    /// <summary>
    /// Records a claimed fund level once, ignoring duplicates, then recomputes the red point. It
    /// does nothing until UpdateGrowthFundInfo has supplied data.
    /// </summary>
    public void AddGrowthFundLevel(int level)
    {
        if (GrowthFundInfo != null)
        {
            if (!GrowthFundInfo.get_list.Contains(level))
            {
                GrowthFundInfo.get_list.Add(level);
            }
            RefreshGrowthFundRedPoint();
        }

    }

    public void UpdateUserMagicDust(int mDust)
    {
        MagicDust = mDust;
    }

    public void UpdateUserFriend()
    {
        // NumOnline is set to the number of stored friends regardless of Online, and UPDATE_FRIEND
        // is dispatched with that number.
        if (Temp_AllprivateFriendsData.Count > 0)
        {
            NumOnline = Temp_AllprivateFriendsData.Count;
        }
     
        else
        {
            NumOnline = 0;
            Log.I("friend","没有好友");
        }
        Log.I("friend", "info上线请求在线好友--{0}", NumOnline);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventID.UPDATE_FRIEND, NumOnline));
    }

    public void UpdateFriendByNtf(privateFriendData Data)
    {
        
        UpdateFrienfStatByNtf(Data);
    }

    public void Add_AllprivateFriendsData(privateFriendData data)
    {
        Temp_AllprivateFriendsData[data.UserId] = data;
        UpdateUserFriend();
    }

    //增加申请好友
    public void Add_privateFriendApplyData(privateFriendData data)
    {
        Temp_FriendApplyList[data.UserId] = data;
    }

    public void Remove_AllprivateApplyFriendList(int userid)
    {
        // Removing an id that is not in the list only logs the list size.
        if (Temp_FriendApplyList.ContainsKey(userid))
        {
            Temp_FriendApplyList.Remove(userid);
        }
        else
        {
            Log.E("Temp_FriendApplyList.Count{0}",Temp_FriendApplyList.Count);
        }
    }

    public void UpdateFrienfStatByNtf(privateFriendData data)
    {

        // Only the Online flag of an existing entry is copied; NumOnline and UPDATE_FRIEND are not
        // refreshed here.
        if (Temp_AllprivateFriendsData.ContainsKey(data.UserId))
        {
            Temp_AllprivateFriendsData[data.UserId].Online = data.Online;
        }
        else
        {
            Log.E("Temp_AllprivateFriendsData not contain {0}", data.Name);
        }
    }
    public void Remove_AllprivateFriendsData(privateFriendData data)
    {
        // Both removal overloads recount friends and dispatch UPDATE_FRIEND even when the id was
        // absent.
        if (Temp_AllprivateFriendsData.ContainsKey(data.UserId))
        {
            Temp_AllprivateFriendsData.Remove(data.UserId);
        }
        else
        {
            Log.E("Remove_AllprivateFriendsData.Count{0}",Temp_AllprivateFriendsData.Count);
        }
        UpdateUserFriend();
    }
    public void Remove_AllprivateFriendsData(int userid)
    {
        if (Temp_AllprivateFriendsData.ContainsKey(userid))
        {
            Temp_AllprivateFriendsData.Remove(userid);
        }
        else
        {
            Log.E("Remove_AllprivateFriendsData.Count{0}", Temp_AllprivateFriendsData.Count);
        }
        UpdateUserFriend();
    }
    public void UpdateLeftFind(int leftFind)
    {
        var changed = !(LeftFind == leftFind);
        LeftFind = leftFind;
        if (changed)
        {
            TrigerPropertyChanged(UserGameDataAtt.LeftFind);
        }
    }

    /// <summary>
    /// Groups the rows of the player_information config table that pass filter by their integer
    /// type column; for example, rows typed 1, 1 and 3 give {1: two rows, 3: one row}. Rows with an
    /// empty type are logged and skipped, and a non-numeric type makes int.Parse throw. Within a
    /// group, rows keep the table's key order.
    /// </summary>
    public Dictionary<int, List<Dictionary<string, string>>> GetPlayerInfo(Func<Dictionary<string,string>,bool> filter)
    {
        var ret = new Dictionary<int, List<Dictionary<string, string>>>();
        var table = ConfigMgr.Instance.getTable("player_information");
        // The keys are copied into a list so rows can be read by index.
        var keys = new List<string>(table.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            var key = keys[i];
            var element = table[key];
            if (!filter(element))
                continue;
            var type = element["type"];
            if (string.IsNullOrEmpty(type))
            {
                Log.ETag("build","{0} the type is empty",type);
                continue;
            }
            var idxType = int.Parse(type);
            if (!ret.ContainsKey(idxType))
            {
                ret[idxType] = new List<Dictionary<string, string>>();
            }
            ret[idxType].Add(element);
        }

        return ret;
    }




}
