/*
 * Holds the client's game-wide data as one lazily created singleton, DataMgr.Instance: the
 * player's castles, the time-queue bars in AllBars, the marches, activity flags, card and buff
 * dictionaries, and server-pushed config. Network handlers deserialize protobuf responses, write
 * the results into these collections, and then dispatch EventMgr events so UI and scene code can
 * refresh. Much of the per-city code uses the static CCastleGuid as the city on screen, so it must
 * be set before InitNetDataInfo or any method that reads it. Bars are found by an integer ID from
 * CalulateBarId, and adding, finishing and removing a bar must all use that same ID.
 */
using System;
using System.Collections.Generic;

using DG.Tweening;
using proto.new_message;
using UnityEngine;
using ProtoBuf;

/// <summary>
/// 游戏的数据管理类
/// 1.网络协议解析后的数据
/// 2.需要持久化的数据
/// 
/// </summary>

public class DataMgr
{
    public const string Struct_Name_other_struct = "OTHER_STRUCT";
    public const string Struct_Name_changerace = "changeRace";
    public const string need_time = "need_time";
    public const string need_gold = "need_gold";
    public const string AdvanceFinishTimeKey = "AdvanceFinishTime";

    /// <summary>
    /// Backing field for the lazy singleton; ResetData swaps it for a fresh instance.
    /// </summary>
    private static DataMgr m_Instance = null;
    private UserLeagueData mLeagueData = null;

    public bool IsSDKLoginSuc = false;
    public bool IsTryingSDKLogin = false;

    /// <summary>
    /// Field initializers have already run when this body starts, so every list and dictionary
    /// field begins empty for each new instance, including one made by ResetData.
    /// </summary>
    public DataMgr()
    {
        if (UnlockPosLevelData == null)
            UnlockPosLevelData = new Dictionary<int, int>();
        GambleCasinoData = new CasinoData();
    }

    /// <summary>
    /// The static constructor runs once, when the type is first used, so the GameRestart listener
    /// is registered only once no matter how many instances ResetData creates.
    /// </summary>
    static DataMgr()
    {
        EventMgr.Instance.AddEventListener<bool>(UIEventType.GameRestart, OnGameRestart);
    }

    /// <summary>
    /// Creates the instance on first access. Any later access after ResetData gets the replacement,
    /// while references cached from the old instance keep pointing at the old data.
    /// </summary>
    public static DataMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new DataMgr();
            }

            return m_Instance;
        }
    } //end public static

    private static void OnGameRestart(CoreEvent<bool> arg)
    {
    }

    public List<ChargeActivityItem> ActivityItems { get; set; }

    /// <summary>
    /// LeagueData and the other lazy properties below each build their manager on first read, so
    /// callers never see null. A fresh DataMgr from ResetData starts with new, empty managers.
    /// </summary>
    public UserLeagueData LeagueData
    {
        get
        {
            if (mLeagueData == null)
            {
                mLeagueData = new UserLeagueData();
            }
            return mLeagueData;
        }
    }

    public UserGameData UserData
    {
        get
        {
            if (mUserData == null)
            {
                mUserData = new UserGameData();
            }
            return mUserData;
        }
    }

    public TechnologyMgr TechMgr
    {
        get
        {
            if (mTechMgr == null)
            {
                mTechMgr = new TechnologyMgr();
            }
            return mTechMgr;
        }
    }

    public TaskMgr TaskMgr
    {
        get
        {
            if (mTaskMgr == null)
            {
                mTaskMgr = new TaskMgr();
            }
            return mTaskMgr;
        }
    }

    public BtnTipsDataMgr TipsDataMgr
    {
        get
        {
            if (mTipDataMgr == null)
            {
                mTipDataMgr = new BtnTipsDataMgr();
            }
            return mTipDataMgr;
        }
    }

    public JoinAlliancePopEntry AllianceEntry { get; set; }

    public AllianceCasDataMgr AlliaCasDataMgr
    {
        get
        {
            if (mAlliaCasDataMgr == null)
            {
                mAlliaCasDataMgr = new AllianceCasDataMgr();
            }
            return mAlliaCasDataMgr;
        }
    }

    public EmailDataMgr EmailDataMgr
    {
        get
        {
            if (mEmailDataMgr == null)
            {
                mEmailDataMgr = new EmailDataMgr();
            }
            return mEmailDataMgr;
        }
    }

    public string BadWord { get; set; }

    public march_Type TmpMarchType { get; set; }

    public MagicAllBoxInfo MagicAllBoxInfo { get; set; }

    private UserGameData mUserData = null;
    private TechnologyMgr mTechMgr = null;
    private TaskMgr mTaskMgr = null;
    public bool CreateAllianceCity = false;

    public List<Player_AidArmy> AidArmyList;

    private BtnTipsDataMgr mTipDataMgr;
    private AllianceCasDataMgr mAlliaCasDataMgr;
    private EmailDataMgr mEmailDataMgr;

    //当前查看城池的ID
    private static int _curCityId = 0;
    /// <summary>
    /// 当前查看的chi'ch
    /// </summary>
    /// <value>The C castle guid.</value>
    public static int CCastleGuid
    {
        // Static, so every instance and every static helper shares one current city. Many methods
        // use it as the default city when choosing which scene, bar or UI update to run.
        get { return _curCityId; }
        // Only assigns when the value changes; nothing else happens on set, so setting the city
        // does not refresh any view by itself.
        set
        {
            if (value != _curCityId)
            {
                _curCityId = value;
            }
        }
    }

    /// <summary>
    /// Looks up the castle whose GUID equals CCastleGuid and returns null when the player owns no
    /// such castle, after GetCastleInfoByGuid logs an error.
    /// </summary>
    public static UserCastleInfo CurCastleInfo
    {
        get { return Instance.GetCastleInfoByGuid(CCastleGuid); }
    }

    /// <summary>
    /// The setter logs the new march under the "march" tag only when it is not null; assigning null
    /// clears it without a log.
    /// </summary>
    public marchinfo CSmarchInfo
    {
        get { return m_CSmarchInfo; }

        set
        {
            m_CSmarchInfo = value;
            if (m_CSmarchInfo != null)
            {
                Log.DTag("march", "marchinfo:{0}", m_CSmarchInfo.ToString());
            }
        }
    }

    public Des_Type dasType;

    /// <summary>
    /// Returns the march info of the first MarchBar in AllBars whose march type is station_stay, or
    /// null. Reading it has a side effect: StayPos is set to that march's target, so StayPos is
    /// only current after this getter has run and found a bar.
    /// </summary>
    public marchinfo StationStayMarchInfo
    {
        get
        {
            // The loop count is read once before the loop, so the getter assumes AllBars is not
            // changed while it runs.
            for (int i = 0, max = AllBars.Count; i < max; i++)
            {
                BaseBar pb = AllBars[i];
                if (pb != null && (pb is MarchBar))
                {
                    MarchBar mb = pb as MarchBar;
                    if (mb.MarchBarInfo.MType == march_Type.station_stay)
                    {
                        StayPos = mb.MarchBarInfo.Target;
                        return mb.MarchBarInfo;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Written only by StationStayMarchInfo; it keeps its last value when no stationed march is
    /// found.
    /// </summary>
    public Vctor2 StayPos { get; private set; }

    public bool HasSendReqGuide = false;
    public static int CastleId = -1;
    public static int CKingID = 0;
    public static string CKingdom_Name = "第一王国";
    public static string CKing_Name = "第一国王";

    private GridInfo mCSGridInfo = null;
    public GridInfo CSGridInfo
    {
        get
        {
            if (mCSGridInfo == null)
            {
                mCSGridInfo = new GridInfo();
            }

            return mCSGridInfo;
        }
    }

    public PointInfo CSPointInfo;
    private marchinfo m_CSmarchInfo;

    //建造城池
    public Dictionary<int, int> UnlockPosLevelData = new Dictionary<int, int>();
    //解锁建造槽位条件
    public List<RaceInfo> raceUnlockInfo;
    /// <summary>
    /// Every castle the player owns. GetCastleInfoByGuid scans this list in order, and
    /// UpdateCastleInfo adds to it or updates an entry by GUID.
    /// </summary>
    public List<UserCastleInfo> CastlesInfo = new List<UserCastleInfo>();
    /// <summary>
    /// 有自己相关的行军队列，可能是自己的，也可能是来袭
    /// </summary>
    public Dictionary<int, marchinfo> SelfRelatedMarchInfo = new Dictionary<int, marchinfo>();
    /// <summary>
    /// Map points keyed by their Vctor2 position, so lookups depend on how Vctor2 compares for
    /// equality.
    /// </summary>
    public Dictionary<Vctor2, PointInfo> LandBuildingInfo = new Dictionary<Vctor2, PointInfo>();

    public float UpdateMapInfoTimeTag;
    public Dictionary<int, CollInfo> CollListInfo = new Dictionary<int, CollInfo>(); //玩家行军坐标

    //选择部落显示
    public RaceType CSCreatCityRace;
    /// <summary>
    /// 死亡城池ID
    /// </summary>
    public int CDeadCityID = 0;

    public Mter_MZu_DetialInfo SelectDetialInfo = null;

    /// <summary>
    /// 第二座城市等级
    /// </summary>
    public int SecondCastleLevel;

    /// <summary>
    /// 第三座城市等级
    /// </summary>
    public int ThirdCastleLevel;

    public Resinfo Receive_Help_Card_Info;
    /// <summary>
    /// Every known march keyed by marchID. AddmarchInfoDictionary merges updates into the stored
    /// object instead of always replacing it, so other code holding that object sees the new
    /// values.
    /// </summary>
    public Dictionary<int, marchinfo> marchingInfoDictionary = new Dictionary<int, marchinfo>();
    public Dictionary<EUIPage, object> UiGuideArgs = new Dictionary<EUIPage, object>();
    public string OverViewTip = string.Empty;

    /// <summary>
    /// Shared store of all time-queue bars for all cities. Lookups go by BarId from CalulateBarId,
    /// by CGuID for the city, and by Type.
    /// </summary>
    public List<BaseBar> AllBars = new List<BaseBar>();

    //卡牌
    public int Magic_help_time = 0;
    public float Magic_GameRunTime = 0;
    public bool Magic_AlReady_Tips = false;
    /// <summary>
    /// Card data per castle ID. Judge_Card_Unlocked and Judge_Card_State read it, and
    /// UpdateMagicinfo changes it.
    /// </summary>
    public Dictionary<int, Magicinfo> Dic_City_MagicInfo = new Dictionary<int, Magicinfo>();
    public Dictionary<int, int> Dic_MagicSkill_Info = new Dictionary<int, int>();
    public Dictionary<int, Buffinfo> Cur_PlayerCastle_Buffinfo = new Dictionary<int, Buffinfo>();

    public EquipmentInfo _CurrEquipmentInfo;
    public int CurSelectMarchIndex = 0;
    public LitJson.JsonData VipJsonData;

    //收藏
    public List<int> FavList = new List<int>();
    //侦察行军速度
    public float spySpeed;

    //活动 
    public Dictionary<GameActType, List<GameActStatus>> Acts = new Dictionary<GameActType, List<GameActStatus>>();


    //集结点预估时间
    public Dictionary<uint, Mass_info> m_mass_info = new Dictionary<uint, Mass_info>();

    /// <summary>
    /// 尤里的蛋
    /// </summary>
    public readonly Dictionary<int, List<int>> EggDicList = new Dictionary<int, List<int>>();

    /// <summary>
    /// 同盟英雄
    /// </summary>
    public readonly Dictionary<int, List<AllyEventData>> AllianceHeroDicList = new Dictionary<int, List<AllyEventData>>();

    /// <summary>
    /// 商船
    /// </summary>
    public readonly Dictionary<int, ShipTradeData> ShipTradeDicList = new Dictionary<int, ShipTradeData>();
    public Queue<SystemBulltinData> BulltinData = new Queue<SystemBulltinData>();

    /// <summary>
    /// 遗迹被占据
    /// </summary>
    public int Relic_Rich_Count = 10;

    /// <summary>
    /// Server config in two levels: an outer key, then inner key/value strings.
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> configbyServer = new Dictionary<string, Dictionary<string, string>>();
    public int BossDistanceLimit = 5;
    public int SelectRaceLevel = 5;
    public int MySticalShop = 6;
    public string spacePageShowInfo_key = string.Empty;
    public string EmptyShowInfo = string.Empty;

    //赌场
    public CasinoData GambleCasinoData { get; private set; }//赌场信息



    public int BuyGrowthFundLimit { get; set; }

    public int DKLS { get; set; }

    /// <summary>
    /// whether create Castle success
    /// </summary>
    public bool CanBuildCastle
    {
        // Returns false at the first failed check, in this order: castle count, privilege table,
        // level or privilege, selected map point, kingdom. Only passing all of them returns true.
        get
        {
            bool canBuildCastle = false;
            // Three castles, counted in any state (state 0 means all), is the limit.
            if (GetCastleCount(0) == 3)
            {
                return canBuildCastle;
            }

            int privilegeSecond = 0;
            int privilegeThird = 0;
            // Finds the first keys, in the order get_All_key returns them, whose city_unlock value
            // is "2" and "3". These are the privilege levels that unlock a second and a third
            // castle. Rows with an empty city_unlock are skipped.
            var tableKeyList = ConfigMgr.Instance.get_All_key("gold_privilege");
            for (int i = 0; i < tableKeyList.Count; ++i)
            {
                string obj = ConfigMgr.Instance.getValue(tableKeyList[i], "city_unlock", "gold_privilege");
                if (string.IsNullOrEmpty(obj))
                {
                    continue;
                }
                else
                {
                    // The == 0 guards keep the first match, so a later row with the same
                    // city_unlock value cannot replace it.
                    if (privilegeSecond == 0 && obj == "2")
                    {
                        privilegeSecond = tableKeyList[i];
                    }
                    if (privilegeThird == 0 && obj == "3")
                    {
                        privilegeThird = tableKeyList[i];
                    }
                }
            }
            // A privilege table with no "2" or "3" row is logged as an error and blocks building.
            if (privilegeSecond == 0)
            {
                Log.ETag("ui", "get privilegeSecond fail");
                return canBuildCastle;
            }
            else if (privilegeThird == 0)
            {
                Log.ETag("ui", "get privilegeThird fail");
                return canBuildCastle;
            }

            LogUtil.Debug("privilegeSecond {0} privilegeThird {1}", privilegeSecond, privilegeThird);

            // Blocked only when the player is below both the level and the privilege for a second
            // castle; either one is enough. Example: Level 10 with SecondCastleLevel 15, and
            // Privilege 2 with privilegeSecond 3, returns false. Privilege 3 would pass this
            // check.
            if (UserData.Level < SecondCastleLevel && UserData.Privilege < privilegeSecond)
            {
                return canBuildCastle;
            }

            // The third-castle check applies only when exactly two castles exist, using the same
            // either-one rule with ThirdCastleLevel and privilegeThird.
            if (UserData.Level < ThirdCastleLevel && UserData.Privilege < privilegeThird && GetCastleCount(0) == 2)
            {
                return canBuildCastle;
            }

            // The target map point must already be selected in CSPointInfo, and the kingid check
            // after this requires it to be in the player's own kingdom.
            if (CSPointInfo == null)
            {
                Log.ETag("touchpanel", "DataMgr.Instance.CSPointInfo is null");
                return canBuildCastle;
            }

            //检查是否本国
            if (CSPointInfo.kingid != UserData.KingId)
            {
                return canBuildCastle;
            }

            canBuildCastle = true;

            return canBuildCastle;
        }
    }

    /// <summary>
    /// Read-only view of the marches laid out in the march management UI. The list is changed only
    /// through AddMarchInfoInManagerUi, RemoveMarchInfoInManagerUi and ClearMarchs.
    /// </summary>
    public List<marchinfo> AllMarchInfos { get { return _allMarchInfos; } }
    private readonly List<marchinfo> _allMarchInfos = new List<marchinfo>();
    /// <summary>
    /// Removes the first entry with this marchID. Returns false when there is none, so a second
    /// call with the same ID is harmless.
    /// </summary>
    public bool RemoveMarchInfoInManagerUi(int marchId)
    {
        var index = _allMarchInfos.FindIndex(item => item.marchID == marchId);
        if (index == -1)
        {
            return false;
        }
        _allMarchInfos.RemoveAt(index);
        return true;
    }

    /// <summary>
    /// Sets the show flag of a sub-activity wherever it already appears under any activity type,
    /// stopping at the first match. If it is not found, it is added under the activity type whose
    /// numeric value equals the sub-type's.
    /// </summary>
    public void UpdateActs(GameActSubType subActType, bool show)
    {
        bool find = false;
        foreach (var actType in Acts.Keys)
        {
            List<GameActStatus> statusList = Acts[actType];
            for (int i = 0, max = statusList.Count; i < max; i++)
            {
                if (statusList[i].Type == subActType)
                {
                    find = true;
                    statusList[i].Status = show ? 1 : 0;
                    break;
                }
            }
            if (find)
            {
                break;
            }
        }

        // Falling through here means no list held the sub-type. An empty Acts dictionary always
        // reaches this branch.
        if (!find)
        {
            // This cast keeps the numeric value. Example: a sub-type with value 5 is filed under
            // GameActType 5, and that list is created when missing.
            GameActType actType = (GameActType)subActType;
            if (!Acts.ContainsKey(actType))
            {
                Acts[actType] = new List<GameActStatus>();
            }

            var list = Acts[actType];
            var status = new GameActStatus();
            status.Type = subActType;
            status.Status = show ? 1 : 0;
            list.Add(status);
        }
    }

    /// <summary>
    /// Replaces whatever was stored for the activity type with one status entry whose Type is left
    /// at its default, then tells the UI to unfold that activity list. Calling it twice leaves one
    /// entry, not two.
    /// </summary>
    public void UpdateActs(GameActType actType, bool show)
    {
        if (Acts.ContainsKey(actType))
        {
            Acts[actType].Clear();
        }
        else
        {
            Acts[actType] = new List<GameActStatus>();
        }

        var list = Acts[actType];
        var status = new GameActStatus();
        status.Status = show ? 1 : 0;
        list.Add(status);

        EventMgr.Instance.DispatchEvent(new CoreEvent<GameActType>(UIEventType.Act_List_Unfold, actType));
    }

    /// <summary>
    /// Returns the Status of the first entry matching the sub-type across all activity types, or -1
    /// when none does. The -1 lets callers tell "unknown" apart from a stored 0.
    /// </summary>
    public int GetActStatus(GameActSubType actSubType)
    {
        int status = -1;
        foreach (var actType in Acts.Keys)
        {
            List<GameActStatus> statusList = Acts[actType];
            for (int i = 0, max = statusList.Count; i < max; i++)
            {
                if (statusList[i].Type == actSubType)
                {
                    status = statusList[i].Status;
                    return status;
                }
            }
        }

        return status;
    }

    /// <summary>
    /// Counts entries of one activity type whose Status is not 0. Example: statuses [1, 0, 1] give
    /// 2. A missing type or an empty Acts gives 0.
    /// </summary>
    public int GetActCount(GameActType actType)
    {
        int count = 0;
        if (Acts == null || Acts.Count == 0)
        {
            return count;
        }

        if (Acts.ContainsKey(actType))
        {
            var list = Acts[actType];
            for (int i = 0, max = list.Count; i < max; i++)
            {
                var act = list[i];
                if (act.Status != 0) count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Adds up the counts of the activity types that make up each tab. Fb always reports 1, but
    /// only when Acts holds at least one type, because of the early return for an empty dictionary.
    /// </summary>
    public int GetActCount(ActType actType)
    {
        int count = 0;
        if (Acts == null || Acts.Count == 0)
        {
            return count;
        }

        // ActType values not listed in this switch leave count at 0.
        switch (actType)
        {
            case ActType.Act:
                count += GetActCount(GameActType.NewServer);
                count += GetActCount(GameActType.WonderFul);
                count += GetActCount(GameActType.Limit);
                break;
            case ActType.Benefit:
                count += GetActCount(GameActType.GiftShop);
                count += GetActCount(GameActType.LiveNess);
                count += GetActCount(GameActType.GrowthFund);
                break;
            case ActType.Fb:
                count = 1;
                break;
        }
        return count;
    }
    #region 行军队列
    /// <summary>
    /// Prefers the bar already bound to this march ID. Otherwise it returns a visible march bar of
    /// the city whose march ID is 0, which here marks an unused slot, or null when there is none.
    /// </summary>
    public MarchBar GetFreeMarchBar(int cityid, int marchId)
    {
        Log.DTag("progressbar", "GetFreeMarchBar,cityid:{0},marchId:{1}", cityid, marchId);
        MarchBar mBar = GetCitymarchBarInfoByID(cityid, marchId);
        if (mBar != null)
        {
            return mBar;
        }
        // Find returns a BaseBar, and the as cast gives null if the match is not a MarchBar.
        return AllBars.Find(b => b.CGuID == cityid && b.Type == TimeQueueType.March && b.MarchBarInfo != null && b.ShowInUi && b.MarchBarInfo.marchID == 0) as MarchBar;
    }

    /// <summary>
    /// True when the current city has no visible march bar with march ID 0. This is the same test
    /// GetFreeMarchBar uses for its fallback, but always for CCastleGuid.
    /// </summary>
    public bool HasNotFreeMarchBar()
    {
        return AllBars.Find(b => b.CGuID == CCastleGuid && b.Type == TimeQueueType.March && b.MarchBarInfo != null && b.ShowInUi && b.MarchBarInfo.marchID == 0) == null;
    }

    /// <summary>
    /// Empties only the march-management list; marchingInfoDictionary and AllBars are not touched.
    /// </summary>
    public void ClearMarchs()
    {
        _allMarchInfos.Clear();
    }

    /// <summary>
    /// 添加行军队列信息用于行军排布
    /// </summary>
    public bool AddMarchInfoInManagerUi(marchinfo minfo)
    {
        // Only marches flagged ShowInBar are kept. An existing entry with the same marchID is
        // replaced in place, so its position in the list is kept, and a new one is appended.
        // Returns whether the march was accepted.
        if (minfo.ShowInBar)
        {
            int index = _allMarchInfos.FindIndex(item => item.marchID == minfo.marchID);
            if (index == -1)
            {
                _allMarchInfos.Add(minfo);
            }
            else
            {
                _allMarchInfos[index] = minfo;
            }
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// A card counts as unlocked when the castle has a magic entry and that entry's
    /// Dic_UnLock_cards holds the card ID; a missing castle gives false.
    /// </summary>
    public bool Judge_Card_Unlocked(int _castleId, int _cardId)
    {
        if (Instance.Dic_City_MagicInfo.ContainsKey(_castleId))
        {
            if (Instance.Dic_City_MagicInfo[_castleId].Dic_UnLock_cards.ContainsKey(_cardId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Checks unlock first, so the dictionary lookups that follow cannot miss. A locked card or an
    /// unknown castle returns false, whatever _State is.
    /// </summary>
    public bool Judge_Card_State(int _castleId, int _cardId, int _State)
    {
        if (Judge_Card_Unlocked(_castleId, _cardId))
        {
            return Instance.Dic_City_MagicInfo[_castleId].Dic_UnLock_cards[_cardId].card_State == _State;
        }
        return false;
    }

    /// <summary>
    /// whether some bar is busy
    /// </summary>
    /// <returns></returns>
    public bool IsSingleQueueBusy(int cityid, TimeQueueType type)
    {
        // Uses extend 0. For types other than March, CalulateBarId ignores the extend and keys by
        // city, so this finds the city's single bar of that type. A missing bar counts as not
        // busy.
        var bar = GetCityTimeBarInfo(cityid, type, 0);
        return bar != null && bar.IsBusy;
    }

    /// <summary>
    /// Returns 0 when the castle is unknown, after logging. Callers comparing against this limit
    /// then see no free march slots.
    /// </summary>
    public int GetMarchQueueMaxNum(int cityid)
    {
        var castleinfo = GetCastleInfoByGuid(cityid);
        if (castleinfo != null)
        {
            return castleinfo.MaxMarchLineCount;
        }
        Log.ETag("castle", "cannot found castle,{0}", cityid);
        return 0;
    }

    /// <summary>
    /// March uses GetMarchCount, which counts busy march bars whether or not they are shown. Every
    /// other type counts only busy bars with ShowInUi set.
    /// </summary>
    public int GetTimeQueueCount(int cityid, TimeQueueType type)
    {
        int result = 0;
        switch (type)
        {
            case TimeQueueType.March:
                result = GetMarchCount(cityid);
                break;
            default:
                result = AllBars.FindAll(bar => bar.CGuID == cityid && bar.Type == type && bar.IsBusy && bar.ShowInUi).Count;
                break;
        }
        return result;
    }

    /// <summary>
    /// Counts busy march bars of the city, including hidden ones, because ShowInUi is not checked
    /// here.
    /// </summary>
    public int GetMarchCount(int cityId)
    {
        return AllBars.FindAll(bar => bar.CGuID == cityId && bar.Type == TimeQueueType.March && bar.IsBusy).Count;
    }

    /// <summary>
    /// Applies the finished building to the data first, then refreshes the scene only when the city
    /// is the one on screen. The workshop registration runs for any city, so off-screen cities
    /// still get their workshop land recorded.
    /// </summary>
    public void ImmediatelyFinishTimequeue_Building(int cityId, int buildId, int landId)
    {
        ImmediateSetCityBuilding(cityId, buildId, landId);
        //客户端数值修改
        if (cityId == CCastleGuid)
        {
            CitySceneMgr.Instance.SetBuildingView(cityId, landId);
            CitySceneMgr.Instance.SetBuildLvUpEffect(buildId, landId);
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(UIEventType.WallBreak, true));
        }
        //检查是否需要设置为工坊
        WorkShopMgr.Instance.AddLand(cityId, landId, buildId);
    }
    /// <summary>
    /// Same order as the building finish, but for a building swapped on a land slot. oldID is
    /// passed through so the workshop manager can move its record from the old building to the new
    /// one.
    /// </summary>
    public void ImmediatelyFinishChange_Building(int cityId, int buildId, int landId, int oldID)
    {
        ImmediateSetCityBuilding(cityId, buildId, landId);
        //客户端数值修改
        if (cityId == CCastleGuid)
        {
            CitySceneMgr.Instance.SetBuildingView(cityId, landId);
            CitySceneMgr.Instance.SetBuildLvUpEffect(buildId, landId);
        }
        //检查是否需要给工坊添加第二个
        WorkShopMgr.Instance.ChangeLandBuild(cityId, landId, buildId, oldID);
    }

    /// <summary>
    /// Runs only when a matching UnlockLand bar exists; otherwise it just logs. The land is moved
    /// to the wait state and its lock tag refreshed, and a fresh UnLockLandBar is built for the
    /// UpdateQueueInfo event.
    /// </summary>
    public void ImmediatelyFinishTimequeue_UnlockLand(int cityId, int landId)
    {
        var bar = GetCityTimeBarInfo(cityId, TimeQueueType.UnlockLand, landId);
        if (bar != null)
        {
            CityLandInfo landifno = GetCityLandInfo(cityId, landId);
            landifno.SetState(landState.wait);
            UIMgr.Instance.SetLocklandTag(landifno);
            //更新时间队列
            bar = new UnLockLandBar(landifno, cityId, 0);
            // The event carries the newly built bar object rather than the one found in AllBars,
            // so listeners receive the land's updated state.
            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(UIEventType.UpdateQueueInfo, bar));
        }
        else
        {
            Log.ETag("progressbar", "cannot found progressbar,type:unlockland,landid:{0}", landId);
        }
    }

    /// <summary>
    /// Adds the tech at level 1 through TechMgr and then tells the tech UI. The tech info is built
    /// from the city and tech IDs only, not from the bar.
    /// </summary>
    public void ImmediatelyFinishTimequeue_Develop(int cityId, int techId)
    {
        CityTechInfo techinfo = new CityTechInfo(techId, cityId, 1);
        TechMgr.AddTechInfo(techinfo);
        //更新科技界面研发情况已经
        EventMgr.Instance.DispatchEvent(new CoreEvent<CityTechInfo>(UIEventType.CityDevelopTimeChange, techinfo));
    }

    /// <summary>
    /// Returns the first march in dictionary enumeration order that targets this position with this
    /// march type, or null. When several marches match, which one is returned is not defined.
    /// </summary>
    public marchinfo GetmarchInfoByTargetPos(Vctor2 Target, march_Type type)
    {
        if (marchingInfoDictionary != null)
        {
            foreach (marchinfo minfo in marchingInfoDictionary.Values)
            {
                if (minfo.Target == Target && minfo.MType == type)
                {
                    return minfo;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// With _isSame true, it finds a march to Target owned by _userid; with false, a march to
    /// Target owned by anyone else. Each returns the first match or null.
    /// </summary>
    public marchinfo GetmarchInfoByTarget_id(Vctor2 Target, int _userid, bool _isSame)
    {
        if (marchingInfoDictionary != null)
        {
            foreach (marchinfo minfo in marchingInfoDictionary.Values)
            {
                if (_isSame)
                {
                    if (minfo.Target == Target && minfo.UserID == _userid)
                    {
                        return minfo;
                    }
                }
                else
                {
                    if (minfo.Target == Target && minfo.UserID != _userid)
                    {
                        return minfo;
                    }
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Like the single-type overload, but accepts a march of either type.
    /// </summary>
    public marchinfo GetmarchInfoByTargetPos(Vctor2 Target, march_Type type1, march_Type type2)
    {
        if (marchingInfoDictionary != null)
        {
            foreach (marchinfo minfo in marchingInfoDictionary.Values)
            {
                if (minfo.Target == Target && (minfo.MType == type1 || minfo.MType == type2))
                {
                    return minfo;
                }
            }
        }
        return null;
    }
    #region 记录全部行军的数据
    /// <summary>
    /// Merges a server march update into marchingInfoDictionary. An ID that is absent, or stored as
    /// null, gets the converted march stored. An existing entry has its march_event refreshed and
    /// then, depending on the type change, more fields copied. Null input is ignored.
    /// </summary>
    public void AddmarchInfoDictionary(marchinfo info)
    {
        if (info == null)
            return;

        if (marchingInfoDictionary == null)
        {
            marchingInfoDictionary = new Dictionary<int, marchinfo>();
        }
        // New entries are stored only after ConvertMarchSpeedInfo, so stored marches always come
        // from that conversion step.
        if (!marchingInfoDictionary.ContainsKey(info.marchID) || marchingInfoDictionary[info.marchID] == null)
        {
            marchingInfoDictionary[info.marchID] = UIUsefulTool.ConvertMarchSpeedInfo(info);
        }
        else
        {
            // march_event is copied on every update. When the type is unchanged and is not
            // station_go, this is the only field that changes.
            marchingInfoDictionary[info.marchID].march_event = info.march_event;
            // A repeat station_go update refreshes the route, speeds, endpoints and times, and
            // resets cur_Speedlist_count to 0 so movement restarts from the first speed segment.
            // The type and hero fields are left as they are.
            if (info.MType == march_Type.station_go && marchingInfoDictionary[info.marchID].MType == info.MType)
            {
                marchingInfoDictionary[info.marchID].Positionlist = info.Positionlist;
                marchingInfoDictionary[info.marchID].Speedlist = info.Speedlist;
                marchingInfoDictionary[info.marchID].cur_Speedlist_count = 0;
                marchingInfoDictionary[info.marchID].Source = info.Source;
                marchingInfoDictionary[info.marchID].Target = info.Target;
                marchingInfoDictionary[info.marchID].left_time = info.left_time;
                marchingInfoDictionary[info.marchID].total_time = info.total_time;
            }
            else if (marchingInfoDictionary[info.marchID].MType != info.MType)
            {
                // A type change copies the route, type, endpoints, hero, relic and time fields
                // onto the stored object, and again restarts at speed segment 0.
                marchingInfoDictionary[info.marchID].Positionlist = info.Positionlist;
                marchingInfoDictionary[info.marchID].Speedlist = info.Speedlist;
                marchingInfoDictionary[info.marchID].cur_Speedlist_count = 0;
                marchingInfoDictionary[info.marchID].MType = info.MType;
                marchingInfoDictionary[info.marchID].Source = info.Source;
                marchingInfoDictionary[info.marchID].Target = info.Target;
                marchingInfoDictionary[info.marchID].cap_hero = info.cap_hero;
                marchingInfoDictionary[info.marchID].Get_relic_type = info.Get_relic_type;
                marchingInfoDictionary[info.marchID].Get_relic_level = info.Get_relic_level;
                marchingInfoDictionary[info.marchID].left_time = info.left_time;
                marchingInfoDictionary[info.marchID].total_time = info.total_time;
                // mass_back goes further: the stored object is replaced by a newly converted one,
                // so references to the old object held elsewhere stop receiving updates.
                if (info.MType == march_Type.mass_back)
                {
                    info = UIUsefulTool.ConvertMarchSpeedInfo(info);
                    marchingInfoDictionary[info.marchID] = info;
                }
                // Turning into station_stay clears IsDrawedRoadWay so the road is drawn again, and
                // resets the speed index.
                if (info.MType == march_Type.station_stay && marchingInfoDictionary.ContainsKey(info.marchID))
                {
                    marchingInfoDictionary[info.marchID].IsDrawedRoadWay = false;
                    marchingInfoDictionary[info.marchID].cur_Speedlist_count = 0;
                }
            }
        }

    }

    //修改速度
    public void Army_speed_up(marchinfo info)
    {
        // Applies a speed-up to a known march. Updates with left_time of 1 or less are ignored.
        // Unknown or null entries are logged and skipped.
        if (marchingInfoDictionary.ContainsKey(info.marchID) && marchingInfoDictionary[info.marchID] != null)
        {
            if (info.left_time <= 1)
            {
                return;
            }
            marchingInfoDictionary[info.marchID].Speedlist = info.Speedlist;
            UIUsefulTool.Convert_march_Speed_info(info.marchID);
            // The ratio is taken before the stored left_time is overwritten below, so it compares
            // the new time with the old one. Example: 60 / 100 = 0.6, above 0.45, so the effect
            // gets 0.5; 30 / 100 = 0.3 gives 0.25.
            float _speed = (float)info.left_time / (float)marchingInfoDictionary[info.marchID].left_time;
            if (_speed > 0.45f)
            {
                _speed = 0.5f;
            }
            else
            {
                _speed = 0.25f;
            }
            // Only now are the stored times replaced, after the ratio has been computed. Then the
            // scene effect is started with the chosen factor.
            marchingInfoDictionary[info.marchID].total_time = info.total_time;
            marchingInfoDictionary[info.marchID].left_time = info.left_time;
            KindomSceneMgr.Instance.marchSpeedUpEffect(CCastleGuid, info.marchID, _speed, info.left_time, info.total_time);
        }
        else
        {
            Log.E("行军队列{0}不存在", info.marchID);
        }
    }
    /// <summary>
    /// Handles a server change to a march's timing. If at most one second is left, the walking army
    /// is made to arrive at once, checking return routes before outgoing ones. Otherwise the speeds
    /// and times are updated and the effect runs with factor 1.0.
    /// </summary>
    public void Army_Time_Change(marchinfo info)
    {
        if (marchingInfoDictionary.ContainsKey(info.marchID) && marchingInfoDictionary[info.marchID] != null)
        {
            // The early return skips the stored-data update, so the dictionary keeps its old times
            // for a march that is arriving.
            if (info.left_time <= 1)
            {
                walkInfo _walkInfo = new walkInfo();
                if (KindomSceneMgr.Instance.RoadArmyInfo_Back.ContainsKey(info.marchID))
                {
                    _walkInfo = KindomSceneMgr.Instance.RoadArmyInfo_Back[info.marchID];
                }
                else if (KindomSceneMgr.Instance.RoadArmyInfo_GO.ContainsKey(info.marchID))
                {
                    _walkInfo = KindomSceneMgr.Instance.RoadArmyInfo_GO[info.marchID];
                }
                if (_walkInfo != null && _walkInfo.Army != null)
                {
                    _walkInfo.Army.Arrive();
                }
                return;
            }
            // Speedlist has to be stored before Convert_march_Speed_info is called, because that
            // call takes only the march ID, so it can only see the speeds already stored in the
            // dictionary.
            marchingInfoDictionary[info.marchID].Speedlist = info.Speedlist;
            UIUsefulTool.Convert_march_Speed_info(info.marchID);
            marchingInfoDictionary[info.marchID].total_time = info.total_time;
            marchingInfoDictionary[info.marchID].left_time = info.left_time;
            KindomSceneMgr.Instance.marchSpeedUpEffect(CCastleGuid, info.marchID, 1.0f, info.left_time, info.total_time);
        }
        else
        {
            Log.E("行军队列{0}不存在", info.marchID);
        }
    }


    /// <summary>
    /// True for every march type in the return-trip list below; all other types, including the stay
    /// types, give false.
    /// </summary>
    public bool Judge_March_Back(march_Type _type)
    {
        switch (_type)
        {
            case march_Type.spy_back:
            case march_Type.station_back:
            case march_Type.attack_back:
            case march_Type.tribeCastle_back:
            case march_Type.transport_res_back:
            case march_Type.transport_army_back:
            case march_Type.league_donation_back:
            case march_Type.attack_league_back:
            case march_Type.trade_back:
            case march_Type.aid_army_back:
            case march_Type.excavate_relic_back:
            case march_Type.zone_attack_back:
            case march_Type.zone_army_back:
            case march_Type.hero_back:
            case march_Type.resource_back:
            case march_Type.tribeAttackCastle_back:
                return true;
        }
        return false;
    }

    /// <summary>
    /// True only for the five waiting-at-target types listed; anything else gives false.
    /// </summary>
    public bool Judge_March_Stay(march_Type _type)
    {
        switch (_type)
        {
            case march_Type.station_stay:
            case march_Type.aid_army_stay:
            case march_Type.excavate_relic_stay:
            case march_Type.march_massing_stay:
            case march_Type.resource_stay:
                return true;
        }
        return false;
    }


    /// <summary>
    /// Jumps the view to the march's kingdom and target; an unknown ID only logs.
    /// </summary>
    public void Goto_March_Tar(int _id)
    {
        if (marchingInfoDictionary.ContainsKey(_id))
        {
            UnityEngineExtends.Click_Btn_GotoTar(marchingInfoDictionary[_id].Kingdom_id, marchingInfoDictionary[_id].Target);
        }
        else
        {
            Log.E("目标行军队列不存在{0}", _id);
        }
    }

    /// <summary>
    /// Changes only the stored type; an unknown ID is ignored without a log.
    /// </summary>
    public void Change_march_Type(int id, march_Type type)
    {
        if (marchingInfoDictionary.ContainsKey(id))
        {
            marchingInfoDictionary[id].MType = type;
        }
    }
    #endregion
    #region 自己相关行军信息
    /// <summary>
    /// 和自己相关的行军信息
    /// </summary>
    /// <param name="minfo"></param>
    public void SetSelfRelatedMInfo(marchinfo minfo)
    {
        // Upsert by marchID: a second call with the same ID replaces the stored march.
        if (!SelfRelatedMarchInfo.ContainsKey(minfo.marchID))
        {
            SelfRelatedMarchInfo.Add(minfo.marchID, minfo);
        }
        else
        {
            SelfRelatedMarchInfo[minfo.marchID] = minfo;
        }
    }

    /// <summary>
    /// 根据行军队列ID进行移除
    /// </summary>
    /// <param name="marchId"></param>
    public void DeleteSelfRelatedMInfo(int marchId)
    {
        // Removing an ID that is not present does nothing.
        if (SelfRelatedMarchInfo.ContainsKey(marchId))
        {
            SelfRelatedMarchInfo.Remove(marchId);
        }
    }
    #endregion
    /// <summary>
    /// 是否被攻击
    /// </summary>
    /// <returns></returns>
    public int GetBeAttackCount()
    {
        // Sums each castle's own count, so the result is a total over all castles, 0 when there
        // are none.
        int result = 0;
        for (int i = 0; i < CastlesInfo.Count; i++)
        {
            UserCastleInfo castle = CastlesInfo[i];
            result += castle.GetBeAttackCount();
        }
        return result;
    }

    /// <summary>
    /// Combines the castles' relation types. The first nonzero value is kept, and later values
    /// replace it only when they are positive and smaller. Example: castle values 0, 4, 2 give 0,
    /// then 4, then 2. Values 3, 0 stay 3.
    /// </summary>
    public int GetRelationType()
    {
        int result = 0;
        for (int i = 0; i < CastlesInfo.Count; i++)
        {
            UserCastleInfo castle = CastlesInfo[i];
            int typenow = castle.GetRelationType();
            // While result is still 0, any castle value is taken, including 0, so leading zero
            // castles are in effect skipped.
            if (result == 0)
            {
                result = typenow;
            }
            else
            {
                if (result > typenow && typenow > 0)
                {
                    result = typenow;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Gets the amount needed to upgrade a magic skill from its current level, where a skill not in
    /// Dic_MagicSkill_Info counts as level 0.
    /// </summary>
    public int Get_Need_Count_to_Update_By_Id(int id)
    {
        int lv = 0;
        if (Dic_MagicSkill_Info.ContainsKey(id))
        {
            lv = Dic_MagicSkill_Info[id];
        }

        // The config key packs skill and level as id * 1000 + lv. Example: skill 12 at level 3
        // reads key 12003 from the "item" column of "magic_exp". int.Parse throws if that value is
        // empty or not an integer.
        return int.Parse(ConfigMgr.Instance.getValue((id * 1000 + lv), "item", "magic_exp"));
    }

    /// <summary>
    /// A league ID of 0 means no league on either side, so two zero IDs are not counted as a match.
    /// </summary>
    public bool Leagueid_Is_My(int _id)
    {
        int _lid = LeagueData.SelfLeagueID;
        if (_id == 0 || _lid == 0)
        {
            return false;
        }

        if (_id == _lid)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Backing value for AdvanceFinishTime; the setter raises an event before it changes this
    /// value.
    /// </summary>
    private long _advanceFinishTime = 0;
    public long AdvanceFinishTime
    {
        get
        {
            return _advanceFinishTime;
        }
        set
        {
            // The long difference is converted to float and compared with Mathf.Approximately, so
            // only a change registers. The event gets the old value and then the new one, and is
            // raised before the field is updated, so handlers that read the property still see the
            // old value.
            if (!Mathf.Approximately(value - _advanceFinishTime, 0.0f))
            {
                EventSysteam.RaiseAdvanceTimeChanged(_advanceFinishTime, value);
                _advanceFinishTime = value;
            }
        }
    }
    public int EquipLeftLimit;  //装备左边限制层数
    public int EquipRightLimit;  //装备右边限制层数
    public int InitHeroSpeed;   //英雄初始速度 float
    public bool HasGotFbFollowReward;  //是否已经完成过关注任务
    public bool HasGotFbCommentReward;  //是否已经完成过分享任务
    public bool isBlackLable;   //背景类型
    public float Y_Value;   //y坐标位置

    internal string RoleConfigStr = string.Empty;
    /// <summary>
    /// Parses a config response and sends its payload to the parser chosen by the type string;
    /// types not listed are ignored.
    /// </summary>
    public void RespConfig(byte[] msg)
    {
        var roleInfos = Serialize.Gamelogic_Deserialize<s2c_get_config_response>(msg);
        var type = roleInfos.type;
        // "{}" is the same type string InitNetDataInfo passes to ReqConfig, and routes to the
        // global config.
        switch (type)
        {
            case "{}":
                DataShortcut.Instance.GlobalConfig.Parse(roleInfos.config);
                break;
            case "role_cfg":
                DataShortcut.Instance.RoleConfig.Parse(roleInfos.config);
                break;
            case "push_cfg":
                DataShortcut.Instance.PushConfig.Parse(roleInfos.config);
                break;
        }
    }

    /// <summary>
    /// Shows the empty-state page only when infoCount is 0; any other count does nothing. The text
    /// key, color mode and Y position are stored in fields first.
    /// </summary>
    public void whetherOpenSpacePage(int infoCount, string showInfoKey, bool isBlack = false, float y_value = 0f)
    {
        // The localized text is cached in EmptyShowInfo so that a page opened fresh below can read
        // it.
        if (infoCount == 0)
        {
            spacePageShowInfo_key = showInfoKey;
            string showInfo = I18N.T(spacePageShowInfo_key);
            EmptyShowInfo = showInfo;
            isBlackLable = isBlack;
            Y_Value = y_value;
            // If the page already exists, its content is pushed into it directly; otherwise it is
            // opened. A page whose UI is not a UIEmpty only logs.
            UIData page = UIMgr.Instance.GetPage(EUIPage.UI_Empty);
            if (page != null)
            {
                UIEmpty empty = page.UI as UIEmpty;
                if (empty != null)
                {
                    empty.UpdateContent(isBlack, EmptyShowInfo);
                }
                else
                {
                    Log.ETag("ui", "empty is null");
                }
            }
            else
            {
                UIMgr.Instance.Open(EUIPage.UI_Empty);
            }
        }
    }

    /// <summary>
    /// Closes the empty-state page shown by whetherOpenSpacePage.
    /// </summary>
    public void CloseSpacePage()
    {
        UIMgr.Instance.Close(EUIPage.UI_Empty);
    }

    /// <summary>
    /// RoleConfigStr is read as a row of digit flags indexed by the enum value, where "1" means on.
    /// Example: "0110" with a type of value 2 gives true, and with value 0 gives false. An index
    /// past the end, including any index on an empty string, gives false, and a non-digit character
    /// makes int.Parse throw.
    /// </summary>
    public bool GetConfig(RoleConfigType type)
    {
        int index = (int)type;
        if (RoleConfigStr.Length > index)
        {
            return int.Parse(RoleConfigStr[index].ToString()) == 1;
        }
        return false;
    }

    /// <summary>
    /// Sends the operate type as an int and registers s2c_AdvanceFinish_response as the reply
    /// handler.
    /// </summary>
    public void c2s_AdvanceFinish_request(internal_operate_type m_type)
    {
        c2s_AdvanceFinish_request msg = new c2s_AdvanceFinish_request();
        msg.operate_type = (int)m_type;
        byte[] bytes = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_AdvanceFinish_request, bytes, s2c_AdvanceFinish_response);
    }

    /// <summary>
    /// The reply only logs success or the error code; no data is changed here.
    /// </summary>
    private void s2c_AdvanceFinish_response(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_AdvanceFinish_response>(msg);
        if (resp.error_code == 0)
        {
            Log.W("测试免CD无响应的问题==========请求免CD 返回 成功");
        }
        else
        {
            Log.W("测试免CD无响应的问题==========请求免CD 返回 失败" + resp.error_code);
        }
    }

    /// <summary>
    /// Starts the post-login sync by firing many independent requests one after another; their
    /// replies come back through the handlers registered for them. Several requests use
    /// CCastleGuid, so the current city must already be set.
    /// </summary>
    public void InitNetDataInfo()
    {
        // Requests the global config first; its reply is handled by RespConfig under the "{}"
        // type.
        NetMgr.Instance.ReqConfig("{}");

        //获取最新邮件
        NetMgr.Instance.UINetEmailMsgNew.Get_Unread_email_EX_Request();

        //请求物品信息
        ItemMgr.Instance.ReqPlayerItems(ItemMgr.ItemType.backpack);

        //请求装备信息
        C2S.c2s_Get_Equipment_list_request();

        //请求材料信息
        ItemMgr.Instance.ReqPlayerItems(ItemMgr.ItemType.material);
        //请求宝石信息
        ItemMgr.Instance.ReqPlayerItems(ItemMgr.ItemType.gem);
        //请求卡包信息
        ItemMgr.Instance.ReqPlayerItems(ItemMgr.ItemType.card);
        //请求英雄信息
        HeroMgr.Instance.Send_c2s_get_hero_request();
        JobDataMgr.Instance.SyncJobRequest();

        //请求Buff信息
        DataMgr.Instance.TechMgr.RefreshCurTechInfo();

        AllianceShopNetMsg.ReqGroupShop();

        AllianceShopMgr.Instance.c2s_league_build_shop_list_request();

        //请求遗迹信息
        RelicsDataMgr.Instance.GetCityRelicWorshipRequestEx(CCastleGuid);

        LimitActivitiesData.Instance.LimitActivitiesInfoRequest();

        NetMgr.Instance.UINetMagicMsg.Get_Magic_Box_Info_Request(0, false);

        ChapterMoudle.SendChapterReq();
        //获取援助信息
        NetMgr.Instance.UINetCastleMsg.Send_Get_Aid_Info_RequestEx();

        GameMgr.Instance.LiveNessController.SendRequest();

        CityEggMgr.Instance.ReqEggList(CCastleGuid);
        CityAllianceHeroMgr.Instance.ReqAllianceHeroList(CCastleGuid);
        ShipTradeMgr.Instance.ReqShipTradeInfo(CCastleGuid);
        ShipTradeMgr.Instance.ReqShipTradeInfo(CCastleGuid);
        ReqSystemBulltin();

        NetMgr.Instance.UIActivityManager.ReqActList(GameActType.WonderFul);
        NetMgr.Instance.UIActivityManager.ReqActList(GameActType.NewServer);
        NetMgr.Instance.UIActivityManager.ReqActList(GameActType.GiftShop);

        // Attribute requests go out last in the batch.
        ReqAttr();

        ReqWorkShopMaterialInfo(CCastleGuid);

        //try to request whether player have 7day-goal or not
        SevenDayData.Instance.SevenDayGoalInfoRequest(false);

        Utils.ReqWorldBoss();
    }

    /// <summary>
    /// Sends an empty placard request with no reply callback; the response is handled by
    /// ProcessBulltinData.
    /// </summary>
    private void ReqSystemBulltin()
    {
        c2s_get_mail_placard_request msg = new c2s_get_mail_placard_request();
        byte[] bytes = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_mail_placard_request, bytes, null);
    }
    #region 工坊材料数量

    /// <summary>
    /// The city ID is sent as uint. The reply is handled by RespWorkShopMaterialInfo rather than a
    /// callback here.
    /// </summary>
    public void ReqWorkShopMaterialInfo(int cityId)
    {
        var msg = new c2s_make_material_info_request();
        msg.city_id = (uint)cityId;
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_make_material_info_request, Serialize.GetProtocolBuffer(msg), null);
    }

    /// <summary>
    /// Deserializes and forwards, so that ProcessWorkShopMaterialInfo can be called on its own with
    /// an already parsed response.
    /// </summary>
    public void RespWorkShopMaterialInfo(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_make_material_info_response>(msg);
        ProcessWorkShopMaterialInfo(resp);
    }

    /// <summary>
    /// The castle recalculates its material cooldown total from the response; a response for an
    /// unknown city is dropped.
    /// </summary>
    private void ProcessWorkShopMaterialInfo(s2c_make_material_info_response resp)
    {
        var castle = GetCastleInfoByGuid((int)resp.city_id);
        if (castle != null)
        {
            castle.CalMakeMaterialTotalCd(resp);
        }
    }
    #endregion

    /// <summary>
    /// Requests the three attribute groups in a fixed order: global, city, player.
    /// </summary>
    private void ReqAttr()
    {
        GetGlobalAttr();
        GetCityAttr();
        GetPlayerAttr();
    }

    /// <summary>
    /// Global attributes go with city 0 and the player's user ID; the IDs are attribute codes fixed
    /// by the server protocol.
    /// </summary>
    public void GetGlobalAttr()
    {
        var request = new int[] { 21, 23, 25, 24, 401, 402 };
        NetMgr.Instance.SendAttrRequest(0, UserData.UserId, 0, request);
    }

    /// <summary>
    /// City attributes are scoped to the current city, and the request is followed by a sync of
    /// that city's relic data.
    /// </summary>
    public void GetCityAttr()
    {
        var request = new int[] { 20, 132, 133, 134, 135, 136, 138, 147, 180, 181, 200, 206, 207, 208, 209, 210, 211, 212, 213, 203, 204, 205, 201, 543, 582, 583, 142, 574, 117, 118, 119, 251, 252, 253, 254, 255, 256, 257, 258, 259, 260, 261, 262, 263, 264, 265, 266, 140, 141, 143, 145 };
        NetMgr.Instance.SendAttrRequest(CCastleGuid, UserData.UserId, 0, request);
        //同步城池联盟遗迹属性
        RelicsDataMgr.Instance.GetCityRelicsData(CCastleGuid, true);
    }

    /// <summary>
    /// Player attributes are also sent with the current city's ID.
    /// </summary>
    public void GetPlayerAttr()
    {
        var request = new int[] { 400, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 53, 54, 55, 56, 26, 29, 30, 31, 32, 33, 34, 35, 70, 80, 81, 40, 41, 58, 57 };
        NetMgr.Instance.SendAttrRequest(CCastleGuid, UserData.UserId, 0, request);
    }

    /// <summary>
    /// Asks for the listed league attributes of the given league through the alliance castle
    /// messages.
    /// </summary>
    public void GetAllianceAttr(int leagueId)
    {
        var request = new[] { LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Capital, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Power, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Cur_Level, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Max_Level, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Indenture, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Manuscript, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_LCastle_State, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Fight_count, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_LCastle_Local, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Boom_Data, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Last_Exile_time, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Last_Exile_time, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_COMMENT, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_REFESH_PRICE, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_City_Power, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Army_Power, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_LOSE_INFO, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_ENEMY_LIST, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_FRIEND_LIST, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_ZONE_BUY_TIMES, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_MAX_MEMBER_LIMIT, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_GIFT_LEVEL, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_GIFT_POINT, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_Army_Count, LEAGUE_ATTR_TYPE.LEAGUE_ATTR_TYPE_ZONE_LIST };

        NetMgr.Instance.NetMsgAllianceCastle.SendLeagueAttributeMsg(leagueId, request);
    }

    //调试输出所有bar
    public void PrintAllBars()
    {

    }


    /// <summary>
    /// Requests league info, help count, league castle and league attributes, but only when the
    /// player is in a league (ID not 0).
    /// </summary>
    public void InitAillInfo()
    {
        int leagueId = LeagueData.SelfLeagueID;
        if (leagueId != 0)
        {
            Log.I("login", "玩家已经加入联盟，联盟ID:{0}", leagueId);
            NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueInfo_Request_EX(leagueId);
            NetMgr.Instance.UINetAlliaceMsg.Send_Get_LeagueHelpCount_request(UserData.UserId, leagueId);
            NetMgr.Instance.NetMsgAllianceCastle.Get_League_Castle_Request(leagueId);
            GetAllianceAttr(leagueId);
        }
        else
        {
            Log.I("login", "当前玩家未加入联盟");
        }
    }

    public void TestInfo()
    {
    }
    /// <summary>
    /// Replaces the singleton with an empty instance. Static fields such as CCastleGuid, CastleId
    /// and the kingdom names are not instance state and keep their values.
    /// </summary>
    public void ResetData()
    {
        m_Instance = null;
        m_Instance = new DataMgr();
    }

    /// <summary>
    /// 更新用户再线状态
    /// </summary>
    /// <param name="newHave"></param>
    public void UpdateUserHeroState(int newHave)
    {
        // Only forwards the count to EventSysteam; no data here is changed.
        EventSysteam.UpHeroStateMsg(newHave);
    }

    /// <summary>
    /// 更新用户基本信息
    /// </summary>
    /// <param name="uInfo"></param>
    public void UpdateUserInfo(UserGameData uInfo)
    {
        // Also copies the league ID into LeagueData, so Leagueid_Is_My and InitAillInfo see the
        // new league.
        UserData.UpdateInfo(uInfo);
        LeagueData.UpdateUserLeagueID(uInfo.LeagueId);
    }

    /// <summary>
    /// 更新角色的好友信息
    /// </summary>
    public void UpdateUserFriendInfo()
    {
        UserData.UpdateUserFriend();
    }

    public void UpdateUserFriendInfoByNtf(privateFriendData Data)
    {
        UserData.UpdateFriendByNtf(Data);
    }

    /// <summary>
    /// The friend notice's event code picks the action: 1 adds a friend, 2 removes one by user ID,
    /// 3 records a friend request. Each dispatches its own UI event, and other codes are ignored
    /// after parsing.
    /// </summary>
    public void Updat_s2c_New_Friend_Ntf(s2c_New_Friend_Ntf ntf)
    {
        privateFriendData f = new privateFriendData();
        f.Parse(ntf.friend);
        // @event escapes the C# keyword used as the protobuf field name.
        switch (ntf.@event)
        {
            case 1:
                Instance.UserData.Add_AllprivateFriendsData(f);
                EventMgr.Instance.DispatchEvent(new CoreEvent<privateFriendData>(UIEventType.Friend_Add_Suc_Callback, f));
                break;
            case 2:
                Instance.UserData.Remove_AllprivateFriendsData(f.UserId);
                EventMgr.Instance.DispatchEvent(new CoreEvent<privateFriendData>(UIEventType.Friend_Delete_Suc_Callback, f));
                break;
            case 3:
                Instance.UserData.Add_privateFriendApplyData(f);
                EventMgr.Instance.DispatchEvent(new CoreEvent<privateFriendData>(UIEventType.Friend_Apply_Ntf, f));
                break;
        }
    }

    /// <summary>
    /// 更新玩家头像ID信息
    /// </summary>
    public void UpdatePlayerHeadIcoInfo(int icon_id, int end_time)
    {
        // Stores the head icon and its end time, then raises the head-icon event.
        Log.DTag("player", "玩家头像id：{0},最后更新时间:{1}", icon_id, end_time);
        UserData.HeadId = icon_id;
        // With end_time as both the value and the upper bound, a negative end time becomes 0 and
        // any other value is kept.
        UserData.HeadIcoEndTime = Mathf.Clamp(end_time, 0, end_time);
        EventSysteam.UpPlayerHeadIco();
    }

    /// <summary>
    /// 更新城池资源信息
    /// </summary>
    /// <param name="cityId"></param>
    public void ReloadCityResInfo(int cityId)
    {
        // Only sends the request; the resources are updated later by the response handler, through
        // UpdateCityRes.
        NetMgr.Instance.UINetCastleMsg.Send_GetCastleRes_Request(cityId);
    }

    /// <summary>
    /// 更新城池基本信息
    /// </summary>
    /// <param name="info"></param>
    public void UpdateCastleInfo(UserCastleInfo info)
    {
        // Adds a castle or updates one by GUID. Updates go into the existing object through
        // UpdateBaseInfo, so references to it stay valid.
        if (CastlesInfo == null)
        {
            CastlesInfo = new List<UserCastleInfo>();
        }

        // Only a castle that is new to the list starts a job sync.
        if (CastlesInfo.Exists(castle => castle.GUID == info.GUID))
        {
            GetCastleInfoByGuid(info.GUID).UpdateBaseInfo(info);
        }
        else
        {
            CastlesInfo.Add(info);
            JobDataMgr.Instance.SyncJobRequest();//entity族对齐
        }
    }

    /// <summary>
    /// 设置角色城池建筑信息
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="bInfo"></param>
    public bool SetCityBuilding(int cityId, CityBuildInfo bInfo)
    {
        // Returns the result of AddBuild, or false when the castle is unknown.
        bool ret = false;
        var castleInfo = GetCastleInfoByGuid(cityId);
        if (castleInfo != null)
        {
            ret = castleInfo.BuildData.AddBuild(bInfo.LandID, bInfo);
        }
        return ret;
    }

    /// <summary>
    /// 直接改变角色城池建筑信息
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="buildId"></param>
    /// <param name="landId"></param>
    public bool ImmediateSetCityBuilding(int cityId, int buildId, int landId)
    {
        // Returns false when the land slot cannot be found. An existing building on the land is
        // updated in place to the normal state. An empty land gets a new normal-state building
        // through SetCityBuilding.
        bool ret = false;
        CityLandInfo landInfo = GetCityLandInfo(cityId, landId);
        if (landInfo != null)
        {
            if (landInfo.Build != null)
            {
                landInfo.Build.UpdateInfo(buildId, buildState.normal);
                ret = true;
            }
            else
            {
                // A new tavern also starts a job sync; other new buildings and updated ones do
                // not.
                CityBuildInfo bInfo = new CityBuildInfo(buildId, landId, buildState.normal);
                ret = SetCityBuilding(cityId, bInfo);
                if (bInfo.BuildType == BuildingType.btype_tavern)
                {
                    JobDataMgr.Instance.SyncJobRequest();//entity族对齐
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// 重新加载城内建筑信息
    /// </summary>
    /// <param name="cityId"></param>
    public void ReloadCityBuilding(int cityId)
    {
        // The scene and land tags are cleared before the data, and the data before the request, so
        // the tile-build response fills an empty city. When the castle is unknown, the scene is
        // still cleared but nothing is requested.
        CitySceneMgr.Instance.ClearCityAllLand();
        UIMgr.Instance.ClearAllLandTag();
        var castleInfo = GetCastleInfoByGuid(cityId);
        if (castleInfo != null)
        {
            ClearCityBuildLandInfo(cityId);
            NetMgr.Instance.UINetCastleMsg.Send_TileBuild_Request(cityId);
        }
    }

    /// <summary>
    /// Rebuilds a castle's troop data from a server list. The queue type chooses whether armies or
    /// traps are cleared first; each incoming unit is sorted by its fight_arms type; then Troops is
    /// rebuilt from both lists.
    /// </summary>
    public void UpdateCityTroop(int cityId, List<UserTroopInfo> tList, TimeQueueType queueType)
    {
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            //两个都是驻防建筑，检查同时驻防建筑类型
            if (queueType == TimeQueueType.Troop || queueType == TimeQueueType.Recover_Troop)
            {
                curCastle.Armys.Clear();
            }
            if (queueType == TimeQueueType.Trap || queueType == TimeQueueType.Recover_Trap)
            {
                curCastle.Traps.Clear();
            }
            // Troops is always rebuilt in full. For a Troop update the trap list is not cleared,
            // so existing traps go back into Troops next to the new armies.
            curCastle.Troops.Clear();

            var table = ConfigMgr.Instance.getTable("fight_arms");
            string key = string.Empty;
            if (tList.Count > 0)
            {
                for (int i = 0; i < tList.Count; i++)
                {
                    key = tList[i].ID.ToString();
                    if (table.ContainsKey(key))
                    {
                        // A fight_arms type starting with "5" marks a trap; any other known type
                        // is an army. IDs missing from the table are logged and dropped.
                        if (table[key]["type"].StartsWith("5"))
                        {
                            curCastle.Traps.Add(tList[i]);
                        }
                        else
                        {
                            curCastle.Armys.Add(tList[i]);
                        }
                    }
                    else
                    {
                        Log.E("==============收到未知兵种ID:{0}==============", tList[i].ID);
                    }
                }
            }

            // Troops is keyed by the unit ID as a string. Traps are written after armies, so on an
            // ID clash the trap entry is kept.
            for (int i = 0, max = curCastle.Armys.Count; i < max; i++)
            {
                key = curCastle.Armys[i].ID.ToString();
                curCastle.Troops[key] = curCastle.Armys[i];
            }

            for (int i = 0, max = curCastle.Traps.Count; i < max; i++)
            {
                key = curCastle.Traps[i].ID.ToString();
                curCastle.Troops[key] = curCastle.Traps[i];
            }
        }
    }

    public void UpdateCityPopu(int cityId, long curNum, int outputNum, long stoNum)
    {
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            // Current, output and storage come from the server, while the castle's own protect and
            // expend amounts are passed back unchanged.
            curCastle.Res_popu.UpdateResNum(curNum, outputNum, stoNum, curCastle.Res_popu.ProtectNum, curCastle.Res_popu.ExpendNum);
            var bar = GetCityTimeBarInfo(CCastleGuid, TimeQueueType.Recover_Popu, 0);
            // The bar sent to listeners is the current city's Recover_Popu bar, even when cityId
            // is another city, and it may be null.
            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(UIEventType.UpdateQueueInfo, bar));
        }
    }

    public void UpdateCityCulture(int cityId, long curNum, int hour_output, int output_add, int accumulated)
    {
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            // Storage is passed as long.MaxValue, and accumulated and output_add go into the two
            // slots that UpdateCityRes uses for protect and expend amounts.
            curCastle.Res_culture.UpdateResNum(curNum, hour_output, long.MaxValue, accumulated, output_add);
            //刷新界面
            if (SystemDataMgr.Instance.systemData != null)
            {
                BaseBar bar = new CultureBar(SystemDataMgr.Instance.systemData.target_system, CCastleGuid);
                EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(UIEventType.UpdateQueueInfo, bar));
            }
        }
    }

    /// <summary>
    /// Only OutputGold and OutputPopulation are handled. Each keeps its own protect and expend
    /// values and uses long.MaxValue as storage; other types are ignored.
    /// </summary>
    public void UpdateCityRelicsOutput(int cityId, Res_Type resType, long curNum, int hour_output)
    {
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            switch (resType)
            {
                case Res_Type.OutputGold:
                    curCastle.Res_OutputGold.UpdateResNum(curNum, hour_output, long.MaxValue, curCastle.Res_OutputGold.ProtectNum, curCastle.Res_OutputGold.ExpendNum);
                    break;
                case Res_Type.OutputPopulation:
                    curCastle.Res_OutputPopulation.UpdateResNum(curNum, hour_output, long.MaxValue, curCastle.Res_OutputPopulation.ProtectNum, curCastle.Res_OutputPopulation.ExpendNum);
                    break;
                default: break;
            }

        }
    }

    /// <summary>
    /// Sends the five server values to the matching resource of the castle; types not listed, or an
    /// unknown city, change nothing.
    /// </summary>
    public void UpdateCityRes(int cityId, Res_Type rType, long curRes, int outRes, long stroRes, int protRes, int expendRes)
    {
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            switch (rType)
            {
                case Res_Type.food:
                    curCastle.Res_food.UpdateResNum(curRes, outRes, stroRes, protRes, expendRes);
                    break;
                case Res_Type.wood:
                    curCastle.Res_wood.UpdateResNum(curRes, outRes, stroRes, protRes, expendRes);
                    break;
                case Res_Type.stone:
                    curCastle.Res_stone.UpdateResNum(curRes, outRes, stroRes, protRes, expendRes);
                    break;
                case Res_Type.iron:
                    curCastle.Res_iron.UpdateResNum(curRes, outRes, stroRes, protRes, expendRes);
                    break;
                case Res_Type.sliver:
                    curCastle.Res_sliver.UpdateResNum(curRes, outRes, stroRes, protRes, expendRes);
                    break;
                case Res_Type.magic:
                    curCastle.Res_magic.UpdateResNum(curRes, outRes, stroRes, protRes, expendRes);
                    break;
                default: break;
            }

        }
    }

    /// <summary>
    /// The castle event is sent only when UpdateRace reports a change, so an unknown city or an
    /// unchanged race sends nothing.
    /// </summary>
    public bool UpdateCityRace(int cityId, RaceType rType)
    {
        var ret = false;
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            ret = curCastle.UpdateRace(rType);
        }
        if (ret)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<UserCastleInfo>(UIEventType.RCMNull, curCastle));
        }
        return ret;
    }

    public void UpdateCityTimeQueueCount(int cityId, TimeQueueType type, int maxNum)
    {
        var castleinfo = GetCastleInfoByGuid(cityId);
        if (castleinfo == null)
        {
            Log.ETag("castle", "cannot found castle,{0}", cityId);
            return;
        }

        // Every queue type reaches the default branch, so maxNum always sets MaxMarchLineCount.
        switch (type)
        {
            default:
                castleinfo.MaxMarchLineCount = maxNum;
                break;
        }
    }

    /// <summary>
    /// Runs only when the current city has magic data. That city's prepare timer is reset and
    /// stamped with Time.time, then the card's level and item are copied into every city that has
    /// the card unlocked.
    /// </summary>
    public void UpdateMagicinfo(MagicCard Info)
    {
        // Count > 0 is a quick check before the key lookup; both must hold.
        if (Dic_City_MagicInfo.Count > 0 && Dic_City_MagicInfo.ContainsKey(CCastleGuid))
        {
            Dic_City_MagicInfo[CCastleGuid].prepare_left_time = 0;
            Dic_City_MagicInfo[CCastleGuid].gameRunTime = Time.time;
            // The level change is applied in every city's data, because the same card ID can be
            // unlocked in more than one city.
            foreach (Magicinfo mg_info in Dic_City_MagicInfo.Values)
            {
                if (mg_info.Dic_UnLock_cards.ContainsKey(Info.id))
                {
                    mg_info.Dic_UnLock_cards[Info.id].level = Info.level;
                    mg_info.Dic_UnLock_cards[Info.id].item = Info.item;
                }
            }
        }
    }

    /// <summary>
    /// 修改陷阱最大值
    /// </summary>
    public void UpdateCityTrapMaxNum(int cityId, long value)
    {
        // This and the setters below all follow one pattern: look up the castle and assign one
        // value. An unknown city leaves everything unchanged, apart from the error that
        // GetCastleInfoByGuid logs.
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.TrapMaxNum = value;
        }
    }

    /// <summary>
    /// 修改驻防最大值
    /// </summary>
    public void UpdateCityTroopMaxNum(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.TroopMaxNum = value;
        }
    }

    /// <summary>
    /// 更新伤兵上限
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityHurtMaxNum(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.HurtMaxNum = value;
        }
    }

    /// <summary>
    /// 战斗中的伤兵必须数量
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityCurAid(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.Cur_Aid = value;
        }
    }

    /// <summary>
    /// 立即练习
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdatePRACTICE_ARMY(int cityId, bool value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            // This setter also logs the city and value under the "army" tag before assigning.
            Log.I("army", "UpdatePRACTICE_ARMY cityid:{0} value:{1}", cityId, value);
            curCastle.Not_PRACTICE_ARMY = value;
        }
    }

    /// <summary>
    /// 增加负重最大值
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityWeightAdd(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.Weight_Add = value;
        }
    }

    /// <summary>
    /// 修改伤兵陷阱最大值
    /// </summary>
    public void UpdateCityHurtTrapMaxNum(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.HurtTrapMaxNum = value;
        }
    }

    /// <summary>
    /// 修改驻防攻击总值
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityTroopSize(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.TroopSize = value;
        }
    }

    /// <summary>
    /// 修改驻防行军速度
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityTroopSpeed(int cityId, int value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.TroopSpeed = value;
        }
    }

    /// <summary>
    /// 修改陷阱战斗攻击力
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityTrapSize(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.TrapSize = value;
        }
    }

    /// <summary>
    /// 修改玩家行军速度
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityMarchSpeed(int cityId, int value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.March_Speed_Increase = value;
        }
    }

    public void UpdateCityMonsterMarchSpeed(int cityId, int value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.Monster_March_Speed_Increase = value;
        }
    }

    public void UpdateCity_MAX_AID_CAP(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.MAX_AID_CAP = value;
        }
    }

    /// <summary>
    /// 修改玩家跑商速度
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityTradeMarchSpeed(int cityId, int value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.Trade_March_Speed_Increase = value;
        }
    }

    /// <summary>
    /// 修改招募流寇最大数量
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityMaxHireNum(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.Max_Barbarian_Hire_Num = value;
        }
    }

    /// <summary>
    /// 修改招募流寇剩余数量
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityCurHireNum(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.Left_Barbarian_Hire_Num = value;
        }
    }

    /// <summary>
    /// 修改联盟最大雇一流寇数量
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityMaxLHireNum(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.Max_League_Hire_Num = value;
        }
    }

    /// <summary>
    /// 修改联盟当前雇一流寇数量
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="value"></param>
    public void UpdateCityCurLHireNum(int cityId, long value)
    {
        var curCastle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.Left_League_Hire_Num = value;
        }
    }


    /// <summary>
    /// 更加城池ID获得城池entity信息
    /// </summary>
    /// <param name="cityid"></param>
    /// <returns></returns>
    public UserCastleInfo GetCastleInfoByGuid(int cityid)
    {
        // Linear search returning the first castle with this GUID. A miss is logged under "city"
        // and returns null, so callers must check for null.
        UserCastleInfo uInfo = null;
        for (int i = 0; i < CastlesInfo.Count; i++)
        {
            if (CastlesInfo[i].GUID == cityid)
            {
                uInfo = CastlesInfo[i];
                break;
            }
        }
        if (uInfo == null)
        {
            Log.ETag("city", "cant found the castle info cityid {0}", cityid);
        }
        return uInfo;
    }

    /// <summary>
    /// 获取正常城市的数量
    /// </summary>
    public int GetCastleCount(int state)
    {
        // State codes: 0 counts all castles, 1 Normal, 2 Dead, 3 Move. Any other code returns 0.
        // Example: castles in states Normal, Dead, Normal give 2 for code 1 and 3 for code 0.
        int normalCount = 0;
        if (CastlesInfo != null)
        {
            if (state == 0)
            {
                normalCount = CastlesInfo.Count;
            }
            else
            {
                for (int i = 0; i < CastlesInfo.Count; i++)
                {
                    if (state == 1 && CastlesInfo[i].State == CastleState.Normal)
                    {
                        normalCount++;
                    }
                    else if (state == 2 && CastlesInfo[i].State == CastleState.Dead)
                    {
                        normalCount++;
                    }
                    else if (state == 3 && CastlesInfo[i].State == CastleState.Move)
                    {
                        normalCount++;
                    }
                }
            }
        }
        return normalCount;
    }

    /// <summary>
    /// Returns the GUID of the first Normal castle in list order, or 0 when there is none.
    /// </summary>
    public int GetNormalCastleID()
    {
        int guid = 0;
        for (int i = 0; i < CastlesInfo.Count; i++)
        {
            if (CastlesInfo[i].State == CastleState.Normal)
            {
                guid = CastlesInfo[i].GUID;
                break;
            }
        }
        return guid;
    }

    /// <summary>
    /// 获取CG人口
    /// </summary>
    /// <param name="guId"></param>
    /// <returns></returns>
    public int GetCityArmyCount(int guId)
    {
        // Adds AllNum over every entry in Troops, so traps are counted along with armies. An
        // unknown castle gives 0.
        int popu = 0;
        var castle = GetCastleInfoByGuid(guId);
        if (castle != null && castle.Troops != null)
        {
            foreach (var item in castle.Troops)
            {
                popu += item.Value.AllNum;
            }
        }
        return popu;
    }

    /// <summary>
    /// 获取地块信息
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="landId"></param>
    /// <returns></returns>
    public CityLandInfo GetCityLandInfo(int cityId, int landId)
    {
        // Logs under "castle" when the city is unknown, on top of the log from
        // GetCastleInfoByGuid, and returns null. A known city with no such land gives whatever
        // BuildData returns.
        var curCastle = GetCastleInfoByGuid(cityId);
        CityLandInfo landInfo = null;
        if (curCastle != null)
        {
            landInfo = curCastle.BuildData.GetCityLandInfo(landId);
        }
        else
        {
            Log.ETag("castle", "can not found castle ,castleid:{0}", cityId);
        }
        return landInfo;
    }

    /// <summary>
    /// Refreshes the upgrade marker of every built land in the current city only; empty land is
    /// skipped.
    /// </summary>
    public void RefreshAllLandUpState()
    {
        if (CurCastleInfo == null)
        {
            return;
        }
        foreach (var item in CurCastleInfo.BuildData.CityLands.Values)
        {
            if (item.Build != null)
            {
                item.Build.RefreshUpSpriteState();
            }
        }
    }

    /// <summary>
    /// Returns 0 when the castle is unknown; otherwise whatever BuildData reports for the land
    /// being unlocked.
    /// </summary>
    public int GetCityUnlockingLandId(int cityId)
    {
        int landId = 0;
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle == null)
        {
            return landId;
        }
        landId = curCastle.BuildData.GetCityUnlockingLandId();
        return landId;
    }

    //获得全部的上锁的地块
    public List<CityLandInfo> GetAllLockedLand()
    {
        // Collects the locked lands of the current city only; the list is empty when there is no
        // current castle.
        List<CityLandInfo> result = new List<CityLandInfo>();
        if (CurCastleInfo != null)
        {
            foreach (var item in CurCastleInfo.BuildData.CityLands.Values)
            {
                if (item.State == landState.locked)
                {
                    result.Add(item);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 获取建筑信息
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="landId"></param>
    /// <returns></returns>
    public CityBuildInfo GetCityBuildInfo(int cityId, int landId)
    {
        // Returns null for an unknown city as well as for a land with no building.
        CityBuildInfo buildInfo = null;
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            buildInfo = curCastle.BuildData.GetCityBuildInfo(landId);
        }
        return buildInfo;
    }

    /// <summary>
    /// Writes the building info for the land through BuildData; an unknown city is ignored.
    /// </summary>
    public void UpDateCityLandInfo(int cityId, int landId, CityBuildInfo info)
    {
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.BuildData.UpDateCityBulidInfo(landId, info);
        }
    }

    /// <summary>
    /// 获取建筑数量
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="bType"></param>
    /// <returns></returns>
    public int GetCityBuildCountByType(int cityId, BuildingType bType)
    {
        // The count comes from BuildData; 0 when the city is unknown.
        int retNum = 0;
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            retNum = curCastle.BuildData.GetCityBuildCountByType(bType);
        }
        return retNum;
    }

    /// <summary>
    /// 获取castle拥有的建筑类型列表
    /// </summary>
    /// <param name="cityId"></param>
    public Dictionary<BuildingType, int> GetBuildTypeList(int cityId)
    {
        // The empty dictionary is only a fallback for an unknown city; otherwise the caller gets
        // BuildData's own result.
        Dictionary<BuildingType, int> typeList = new Dictionary<BuildingType, int>();
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            typeList = curCastle.BuildData.GetBuildTypeList();
        }
        return typeList;
    }

    /// <summary>
    /// 获取castle拥有的建筑列表
    /// </summary>
    /// <param name="cityid"></param>
    public List<CityBuildInfo> GetCityBuildList(int cityid)
    {
        // Same pattern: an empty list for an unknown city, otherwise the list from BuildData.
        List<CityBuildInfo> buildList = new List<CityBuildInfo>();
        var curCastle = GetCastleInfoByGuid(cityid);
        if (curCastle != null)
        {
            buildList = curCastle.BuildData.GetCityBuildList();
        }
        return buildList;
    }

    /// <summary>
    /// Passes the building to GetCityBuildListUsedChange, for lists built for a building swap.
    /// </summary>
    public List<CityBuildInfo> GetCityBuildListChange(int cityid, CityBuildInfo bulid)
    {
        List<CityBuildInfo> buildList = new List<CityBuildInfo>();
        var curCastle = GetCastleInfoByGuid(cityid);
        if (curCastle != null)
        {
            buildList = curCastle.BuildData.GetCityBuildListUsedChange(bulid);
        }
        return buildList;
    }

    /// <summary>
    /// 获取指定建筑类型的列表
    /// </summary>
    /// <param name="guid"></param>
    /// <param name="bType"></param>
    /// <returns></returns>
    public List<CityBuildInfo> GetCityBuildListByType(int guid, BuildingType bType)
    {
        // An empty list when the castle is unknown, otherwise BuildData's list for that building
        // type.
        List<CityBuildInfo> retList = new List<CityBuildInfo>();
        var curCastle = GetCastleInfoByGuid(guid);
        if (curCastle != null)
        {
            retList = curCastle.BuildData.GetCityBuildListByType(bType);
        }
        return retList;
    }

    /// <summary>
    /// 获取城内建筑数量信息
    /// </summary>
    /// <param name="cityId"></param>
    public Dictionary<int, int> GetBuildNumList(int cityId)
    {
        // Building counts keyed by int, from BuildData; empty for an unknown city.
        Dictionary<int, int> retList = new Dictionary<int, int>();
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            retList = curCastle.BuildData.GetBuildNumList();
        }
        return retList;
    }

    /// <summary>
    /// 获取可训练的兵数量
    /// </summary>
    /// <param name="bType"></param>
    /// <param name="aId"></param>
    /// <returns></returns>
    public long GetCanTrainNum(BuildingType bType, int aId)
    {
        // Capacity is the sum over this type's buildings that meet the unit's required barracks
        // level, then scaled by buffs in basis points. Example: two buildings of 100 each,
        // army_train 20 and army_train_scale 1500 give (11500 / 10000) × 220 = 253.
        long num = 0;
        if (CurCastleInfo != null)
        {
            string buildId = string.Empty;
            int needLv = 0;
            // If the required level is missing or not a number, TryParse leaves 0, so every
            // building qualifies.
            int.TryParse(ConfigMgr.Instance.getValue(aId, "barrackslv", "fight_arms"), out needLv);
            var list = GetCityBuildListByType(CurCastleInfo.GUID, bType);
            CityBuildInfo buildInfo = null;
            // Barracks read the func_3 column and any other building type reads func_3_2, from
            // city_building_func_c through the building's function_id.
            string key = bType == BuildingType.btype_barracks ? "func_3" : "func_3_2";
            for (int i = 0; i < list.Count; i++)
            {
                buildInfo = list[i];
                // int.Parse throws if the capacity value is empty or not an integer.
                if (needLv <= buildInfo.BuildLv)
                {
                    buildId = ConfigMgr.Instance.getValue(buildInfo.BuildID.ToString(), "function_id", "city_building", true);
                    string buildNum = ConfigMgr.Instance.getValue(buildId, key, "city_building_func_c", true);
                    num = num + int.Parse(buildNum);
                }
            }

            // The scale is added to 10000 and divided by 10000f, then applied to the base plus the
            // flat bonus. The cast to int drops the fraction.
            if (bType == BuildingType.btype_barracks)
            {
                num = (int)((10000 + CurCastleInfo.BuffAttri.army_train_scale) / 10000f * (num + CurCastleInfo.BuffAttri.army_train));
            }
            else
            {
                num = (int)((10000 + CurCastleInfo.BuffAttri.trap_build_scale) / 10000f * (num + CurCastleInfo.BuffAttri.trap_build));
            }
        }

        return num;
    }

    /// <summary>
    /// 获取解锁的所有部落信息
    /// </summary>
    /// <param name="rType"></param>
    /// <returns></returns>
    public RaceInfo GetUnlockRaceInfo(RaceType rType)
    {
        // First unlock entry for the race, or null when there is none or the list has not been
        // received.
        RaceInfo rInfo = null;
        if (raceUnlockInfo != null)
        {
            foreach (var i in raceUnlockInfo)
            {
                if (i.rType == rType)
                {
                    rInfo = i;
                    break;
                }
            }
        }
        return rInfo;
    }

    /// <summary>
    /// Forwards a numeric buff attribute update to the castle's BuffAttri.
    /// </summary>
    public void UpdateCityBuffAttri(int cityId, int attId, int value, long valueAdd)
    {
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.BuffAttri.UpdataValue(attId, value, valueAdd);
        }
    }

    /// <summary>
    /// The string-keyed overload updates an army-related buff through UpdataArmyLower instead.
    /// </summary>
    public void UpdateCityBuffAttri(int cityId, string key, int value)
    {
        var curCastle = GetCastleInfoByGuid(cityId);
        if (curCastle != null)
        {
            curCastle.BuffAttri.UpdataArmyLower(key, value);
        }
    }

    #region 时间队列
    /// <summary>
    /// Stores the bar in AllBars first, then picks the follow-up. Bars for the current city and all
    /// march bars may trigger a time-queue refresh. Recruit bars of other cities get a counting
    /// timer. Any other bar for another city is stored but only logged.
    /// </summary>
    public void AddCityTimeQueue(BaseBar barInfo, bool refresh = true)
    {
        if (barInfo == null)
        {
            return;
        }
        AddTimeQueueBar(barInfo);
        if (barInfo.CGuID == CCastleGuid || barInfo.Type == TimeQueueType.March)
        {
            // Massing and mass-prepare marches get a timer and return early, so they never send
            // RefreshTimeQueue.
            if (barInfo.Type == TimeQueueType.March && barInfo.MarchBarInfo != null
                && (barInfo.MarchBarInfo.MType == march_Type.march_massing_stay || barInfo.MarchBarInfo.MType == march_Type.mass_prepare))
            {
                // The callback adds 1 to PassSeds each time it runs while PassSeds is below
                // Seconds, and returns false once the two are equal.
                TimerMgr.Instance.AddTimer(() =>
                {
                    if (barInfo.Seconds > barInfo.PassSeds)
                    {
                        barInfo.PassSeds++;
                        return true;
                    }
                    return false;
                }, 0f, 1f, 0f);
                return;
            }
            // Change_Race bars and calls with refresh = false skip the refresh event; the bar is
            // still stored.
            if (barInfo.Type != TimeQueueType.Change_Race && refresh)
            {
                EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(UIEventType.RefreshTimeQueue, true));
            }
        }
        else if (barInfo.Type == TimeQueueType.Recruit_Army)
        {
            // Same counting callback as for mass marches, so recruit progress keeps moving for a
            // city that is not on screen.
            TimerMgr.Instance.AddTimer(() =>
            {
                if (barInfo.Seconds > barInfo.PassSeds)
                {
                    barInfo.PassSeds++;
                    return true;
                }
                return false;
            }, 0f, 1f, 0f);
        }
        else
        {
            Log.ETag("progressbar", "Add other castle bar,target:{0},current:{1}", barInfo.CGuID, CCastleGuid);
        }
    }

    /// <summary>
    /// Replaces the city's egg list with the server list, converted to int, and starts the egg
    /// objects only when that city is the one on screen.
    /// </summary>
    public void ProcessEggInfo(byte[] msg)
    {
        Log.I("egg", "ProcessEggInfo");
        var resp = Serialize.Gamelogic_Deserialize<s2c_map_eggs_info_response>(msg);
        // The entry is overwritten, not merged, so an empty server list clears the city's eggs.
        EggDicList[(int)resp.city_id] = resp.eggs_list.ConvertAll(item => (int)item);
        if (resp.city_id == CCastleGuid)
        {
            CityEggMgr.Instance.AfterEggObjInit((int)resp.city_id);
        }
        else
        {
            Log.DTag("egg", "recv eggList cityid:{0}", resp.city_id);
        }
    }

    /// <summary>
    /// Same flow as eggs: the city's event list is overwritten, and only the current city builds
    /// its alliance-hero objects.
    /// </summary>
    public void ProcessAllianceHeroInfo(byte[] msg)
    {
        Log.I("alliancehero", "ProcessAllianceHeroInfo");
        var resp = Serialize.Gamelogic_Deserialize<s2c_ally_event_info_response>(msg);
        AllianceHeroDicList[(int)resp.city_id] = resp.event_list;
        if (resp.city_id == CCastleGuid)
        {
            CityAllianceHeroMgr.Instance.AfterAllianceHeroInit((int)resp.city_id);
        }
        else
        {
            Log.DTag("alliancehero", "recv allianceheroList cityid:{0}", resp.city_id);
        }
    }

    /// <summary>
    /// Last offline notice; it is set only through UpdateProperty.
    /// </summary>
    public s2c_offline_info_ntf OfflineNtf { get; private set; }

    /// <summary>
    /// Assigns the new value of a tracked property and raises DataPropertyChanged only when it
    /// differs from the current one. Any exception is caught and logged under "fatal", so a failed
    /// conversion neither assigns nor notifies.
    /// </summary>
    public void UpdateProperty<T>(DataPropertyType att, T cur, T will)
    {
        try
        {
            // Two nulls count as unchanged. A null replacing a non-null value counts as changed.
            // Otherwise will.Equals(cur) decides; for Queue, which does not override Equals, any
            // new queue object counts as changed.
            bool changed = false;
            if (will == null && cur != null)
            {
                changed = true;
            }
            else if (will != null)
            {
                changed = !will.Equals(cur);
            }

            // The value is assigned whether or not it changed. Types not listed here are not
            // assigned, but can still raise the change event.
            switch (att)
            {
                case DataPropertyType.OfflineNtfType:
                    OfflineNtf = (s2c_offline_info_ntf)Convert.ChangeType(will, typeof(T));
                    break;
                case DataPropertyType.BulltinDataType:
                    BulltinData = (Queue<SystemBulltinData>)Convert.ChangeType(will, typeof(Queue<SystemBulltinData>));
                    break;
                case DataPropertyType.DKLSType:
                    DKLS = (int)Convert.ChangeType(will, typeof(int));
                    break;
            }

            // The event is only raised after the switch has finished without throwing.
            if (changed)
            {
                TrigerPropertyChanged(att);
            }
        }
        catch (Exception e)
        {
            Log.ETag("fatal", "UpdateProperty att {0} msg {1} stack {2}", att, e.Message, e.StackTrace);
        }
    }

    /// <summary>
    /// Kept separate so that a throwing listener is logged here and does not reach the caller.
    /// </summary>
    private void TrigerPropertyChanged(DataPropertyType propName)
    {
        try
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<DataPropertyType>(UIEventType.DataPropertyChanged, propName));
        }
        catch (Exception e)
        {
            Log.ETag("fatal", "propName {0} msg {1}", propName, e.Message);
        }
    }

    /// <summary>
    /// Deserializes the offline notice and stores it through UpdateProperty, so DataPropertyChanged
    /// listeners learn of it.
    /// </summary>
    public void ProcessOfflineInfo(byte[] msg)
    {
        Log.I("cityreport", "ProcessOfflineInfo");
        var ntf = Serialize.Gamelogic_Deserialize<s2c_offline_info_ntf>(msg);
        DebugUtil.RunTestCode(
            () => UpdateProperty(DataPropertyType.OfflineNtfType, OfflineNtf, ntf),
            () => UpdateProperty(DataPropertyType.OfflineNtfType, OfflineNtf, ntf));
    }

    /// <summary>
    /// Turns the server placards into a new queue in the order received, then stores it through
    /// UpdateProperty. Because the queue is always a new object, the change event fires on every
    /// response.
    /// </summary>
    public void ProcessBulltinData(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_get_mail_placard_response>(msg);
        var data = new Queue<SystemBulltinData>();
        for (int i = 0, max = resp.placard.Count; i < max; i++)
        {
            Placard placard = resp.placard[i];
            var item = new SystemBulltinData();
            item.Type = placard.type_id;
            item.Lines = placard.content;
            item.Pic = placard.image;
            data.Enqueue(item);
        }
        DebugUtil.RunTestCode(
            () => UpdateProperty(DataPropertyType.BulltinDataType, BulltinData, data),
            () => UpdateProperty(DataPropertyType.BulltinDataType, BulltinData, data));
        Log.I("systembulltin", "ProcessBulltinData");
    }

    /// <summary>
    /// Copies each resource's workshop time from the response. The city's objects are loaded only
    /// for the current city; for other cities the data is still stored, and a log is written.
    /// </summary>
    public void ProcessWorkShopInfo(byte[] msg)
    {
        Log.I("workshop", "ProcessWorkShopInfo");
        var resp = Serialize.Gamelogic_Deserialize<s2c_get_mill_info_response>(msg);
        var castle = GetCastleInfoByGuid((int)resp.city_id);
        if (castle != null)
        {
            // have_item is sent as a number: any nonzero value means the workshop holds an item.
            castle.Res_food.WorkshopUpdateTime = resp.food_time;
            castle.Res_wood.WorkshopUpdateTime = resp.wood_time;
            castle.Res_stone.WorkshopUpdateTime = resp.stone_time;
            castle.Res_iron.WorkshopUpdateTime = resp.iron_time;
            castle.Res_sliver.WorkshopUpdateTime = resp.sliver_time;
            castle.HaveWorkShopItem = resp.have_item != 0;
        }
        if (resp.city_id == CCastleGuid)
        {
            WorkShopMgr.Instance.AfterLoadObjAndInfo((int)resp.city_id);
        }
        else
        {
            Log.ETag("workshop", "the cityid is not current castle {0}", resp.city_id);
        }
    }

    /// <summary>
    /// Stores trade data for the city, then sets up the ships only when it is the current city.
    /// </summary>
    public void ProcessShipTradeInfo(byte[] msg)
    {
        Log.I("ship", "ProcessShipTradeInfo");
        var resp = Serialize.Gamelogic_Deserialize<s2c_fleet_trade_info_response>(msg);
        // Full data is built from the response only when both trade IDs are nonzero. Otherwise a
        // placeholder holding just the city and trade type is stored, so the city always gets an
        // entry.
        if (resp.left_trade_id != 0 && resp.right_trade_id != 0)
        {
            ShipTradeDicList[(int)resp.city_id] = new ShipTradeData(resp);
        }
        else
        {
            ShipTradeDicList[(int)resp.city_id] = new ShipTradeData((int)resp.city_id, resp.trade_type);
        }
        if (resp.city_id == CCastleGuid)
        {
            if (ShipTradeDicList.ContainsKey((int)resp.city_id))
            {
                ShipTradeMgr.Instance.AfterShipObjInit((int)resp.city_id);
            }
        }
        else
        {
            Log.DTag("ship", "recv ShipTradeInfo cityid:{0}", resp.city_id);
        }
    }

    /// <summary>
    /// Maps a time-change notice to the (city, type, extend) triple used for bar IDs and delegates
    /// to the three-argument CalulateBarId. The switch picks the config ID or the position index
    /// according to the type.
    /// </summary>
    public int CalulateBarId(s2c_internal_operate_time_change_notify ntf)
    {
        Log.DTag("progressbar", "CalulateBarId s2c_internal_operate_time_change_notify cityid:{0},type:{1},pos:{2},config:{3}", ntf.city_id, ntf.building_operate_type, ntf.pos_index, ntf.building_config_id);
        int cityId = (int)ntf.city_id;
        int extendId = 0;
        TimeQueueType type = NetUsefulTool.ConvertProtoOperateType(ntf.building_operate_type);
        switch (type)
        {
            case TimeQueueType.Building:
            case TimeQueueType.Develop:
            case TimeQueueType.Troop:
            case TimeQueueType.Trap:
            case TimeQueueType.Equip:
            case TimeQueueType.Change_Race:
            case TimeQueueType.Daily_Task_Speed_Up:
            case TimeQueueType.League_Task_Speed_Up:
            case TimeQueueType.Vip_Task_Speed_Up:
                extendId = ntf.building_config_id;
                break;
            case TimeQueueType.UnlockLand:
            case TimeQueueType.Recover_Troop:
            case TimeQueueType.Recover_Trap:
                extendId = ntf.pos_index;
                break;
        }
        Log.DTag("progressbar", "CalulateBarId s2c_internal_operate_timeout_notify Type:{0}", type);
        return CalulateBarId(cityId, type, extendId);
    }

    /// <summary>
    /// The same mapping for a timeout notice, so both notice kinds produce the same bar ID for the
    /// same queue.
    /// </summary>
    public int CalulateBarId(s2c_internal_operate_timeout_notify ntf)
    {
        Log.DTag("progressbar", "CalulateBarId s2c_internal_operate_timeout_notify cityid:{0},type:{1},pos:{2},config:{3}", ntf.city_id, ntf.building_operate_type, ntf.pos_index, ntf.building_config_id);
        int cityId = (int)ntf.city_id;
        int extendId = 0;
        TimeQueueType type = NetUsefulTool.ConvertProtoOperateType(ntf.building_operate_type);
        switch (type)
        {
            case TimeQueueType.Building:
            case TimeQueueType.Develop:
            case TimeQueueType.Troop:
            case TimeQueueType.Trap:
            case TimeQueueType.Equip:
            case TimeQueueType.Change_Race:
            case TimeQueueType.Daily_Task_Speed_Up:
            case TimeQueueType.League_Task_Speed_Up:
            case TimeQueueType.Vip_Task_Speed_Up:
                extendId = ntf.building_config_id;
                break;
            case TimeQueueType.UnlockLand:
            case TimeQueueType.Recover_Troop:
            case TimeQueueType.Recover_Trap:
                extendId = ntf.pos_index;
                break;
        }
        Log.DTag("progressbar", "CalulateBarId s2c_internal_operate_timeout_notify Type:{0}", type);
        return CalulateBarId(cityId, type, extendId);
    }

    /// <summary>
    /// Bar IDs are the string hash of "Type_key". March bars use the march ID as key, so one march
    /// has one ID whatever its city. Every other type uses the city ID, so a city has one ID per
    /// type. Example: a Building bar in city 7 hashes "Building_7", and march 42 hashes "March_42".
    /// </summary>
    public int CalulateBarId(int cityid, TimeQueueType type, int extend)
    {
        if (type == TimeQueueType.March)
        {
            return string.Format("{0}_{1}", type, extend).GetHashCode();
        }
        return string.Format("{0}_{1}", type, cityid).GetHashCode();
    }

    /// <summary>
    /// 删除判定标准为BarId,timestamp
    /// </summary>
    /// <param name="barid"></param>
    public void RemoveTimeQueueByGuid(int barid)
    {
        Log.V("progressbar", "RemoveTimeQueueByGuid barid {0}", barid);
        // Removes only the first bar with this ID; a missing ID is logged at info level and
        // nothing else happens.
        int index = AllBars.FindIndex(bar => bar.BarId == barid);
        if (index > -1)
        {
            BaseBar barInfo = AllBars[index];
            //必须进行通知，排布行军的需求
            Log.DTag("progressbar", "时间队列删除成功！ Bar:{0}", barInfo);
            AllBars.RemoveAt(index);
            //判断是否行军队列
            if (barInfo is MarchBar)
            {
                // Removing a march bar also sends its march ID, so the march layout can drop the
                // march.
                MarchBar mb = barInfo as MarchBar;
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(UIEventType.UpdateMarchInfo_Del, mb.MarchBarInfo.marchID));
            }
        }
        else
        {
            Log.I("progressbar", "未找到对应ID时间队列信息！ BarId:{0}", barid);
        }
    }

    /// <summary>
    /// Builds the ID the same way the bar was added, so remove and add must be given the same city,
    /// type and extend.
    /// </summary>
    public void RemoveTimeQueue(int cityId, TimeQueueType tType, int extendId)
    {
        int barId = CalulateBarId(cityId, tType, extendId);
        RemoveTimeQueueByGuid(barId);
    }

    /// <summary>
    /// extend defaults to 0, which for types other than March does not change the ID.
    /// </summary>
    public BaseBar GetCityTimeBarInfo(int cityId, TimeQueueType type, int extendId = 0)
    {
        int barid = CalulateBarId(cityId, type, extendId);
        return GetCityBarByGuid(barid);
    }

    /// <summary>
    /// Does not remove the bar from AllBars. It raises the recruit-complete event for recruit bars
    /// and always sends FinishQueueBar with the bar, leaving removal to listeners or to
    /// RemoveTimeQueueByGuid.
    /// </summary>
    public void FinishCityBarByGuid(int barid, int configid = 0)
    {
        Log.DTag("progressbar", "FinishCityBarByGuid barid:{0}", barid);
        BaseBar barInfo = GetCityBarByGuid(barid);
        if (barInfo == null)
        {
            Log.ETag("progressbar", "cannot found progressbar,{0}", barid);
            PrintAllBars();
            return;
        }

        Log.DTag("progressbar", "the progressbar type is {0}", barInfo.Type);

        if (barInfo.Type == TimeQueueType.Recruit_Army)
        {
            EventSysteam.Raise_callup_complete();
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(UIEventType.FinishQueueBar, barInfo));

    }

    /// <summary>
    /// 添加行队列 需要根据cityId,type,extendId来判断是否已经存在了
    /// </summary>
    /// <param name="binfo"></param>
    public void AddTimeQueueBar(BaseBar binfo)
    {
        if (binfo == null)
        {
            Log.ETag("progressbar", "AddTimeQueueBarEx binfo is null");
            return;
        }
        // Looks for an existing bar to replace. Recruit bars match by BarId, so a recruit bar
        // added again from another city replaces the stored one. Other bars are matched with
        // IndexOf, which uses the bar's Equals.
        int index = -1;
        if (binfo.Type == TimeQueueType.Recruit_Army)
        {
            index = AllBars.FindIndex(item => item.BarId == binfo.BarId); //征兵队列应该跨城添加
        }
        else
        {
            index = AllBars.IndexOf(binfo);
        }

        // Replacing a stored bar does not call Init again; only bars added for the first time are
        // initialized.
        if (index > -1)
        {
            Log.DTag("progressbar", "update bar old:{0},new:{1}", AllBars[index], binfo);
            AllBars[index] = binfo;
        }
        else
        {
            binfo.Init();
            AllBars.Add(binfo);
        }
    }
    /// <summary>
    /// Applies a server time change to one bar found by ID. The bar's progress is set, its view
    /// refreshed, and type-specific UI events sent, followed by a general CommonSpeedChange.
    /// </summary>
    public void InternalChangeTimeEffectByBarId(int barId, int leftTime)
    {
        var barInfo = AllBars.Find(b => b.BarId == barId);
        if (barInfo == null)
        {
            Log.ETag("progressbar", "cannot found progress ,barId:{0}", barId);
            return;
        }

        BaseTimeBar bar = barInfo as BaseTimeBar;
        if (bar != null)
        {
            // The value passed is the total seconds minus the seconds left, meaning time already
            // passed. Example: Seconds 600 and leftTime 200 pass 400.
            bar.UpdateBarTime(bar.Seconds - leftTime);
            if (bar.BarObj != null)
            {
                bar.BarObj.RefreshMove(true);
            }
            switch (bar.Type)
            {
                case TimeQueueType.Troop:
                case TimeQueueType.Trap:
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(UIEventType.ReloadTroopTips, 0));
                    break;
                case TimeQueueType.Develop:
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(UIEventType.ReloadDevelopTips, 0));
                    break;

                //每日任务，联盟任务，vip任务加速
                case TimeQueueType.Daily_Task_Speed_Up:
                case TimeQueueType.League_Task_Speed_Up:
                case TimeQueueType.Vip_Task_Speed_Up:
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(UIEventType.Task_Speed_Up, leftTime));
                    break;
            }
            // Every BaseTimeBar sends this event with its type as an int, after any type-specific
            // event above.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(UIEventType.CommonSpeedChange, (int)bar.Type));
        }
        else
        {
            Log.ETag("progressbar", "the bar is not BaseTimeBar");
        }
    }

    /// <summary>
    /// The same update as the ID version, but for the first bar of this type in the current city,
    /// found without building an ID.
    /// </summary>
    public void InternalChangeTimeEffectByType(TimeQueueType type, int leftTime)
    {
        // Only the current city is searched, so a bar of this type in another city is reported as
        // not found.
        var barInfo = AllBars.Find(b => b.CGuID == CCastleGuid && b.Type == type);
        if (barInfo == null)
        {
            Log.ETag("progressbar", "cannot found progress ,type:{0}", type);
            return;
        }

        BaseTimeBar bar = barInfo as BaseTimeBar;
        if (bar != null)
        {
            bar.UpdateBarTime(bar.Seconds - leftTime);
            if (bar.BarObj != null)
            {
                bar.BarObj.RefreshMove(true);
            }
            switch (bar.Type)
            {
                case TimeQueueType.Troop:
                case TimeQueueType.Trap:
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(UIEventType.ReloadTroopTips, 0));
                    break;
                case TimeQueueType.Develop:
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(UIEventType.ReloadDevelopTips, 0));
                    break;

                //每日任务，联盟任务，vip任务加速
                case TimeQueueType.Daily_Task_Speed_Up:
                case TimeQueueType.League_Task_Speed_Up:
                case TimeQueueType.Vip_Task_Speed_Up:
                    EventMgr.Instance.DispatchEvent(new CoreEvent<int>(UIEventType.Task_Speed_Up, leftTime));
                    break;
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(UIEventType.CommonSpeedChange, (int)bar.Type));
        }
        else
        {
            Log.ETag("progressbar", "the bar is not BaseTimeBar");
        }
    }
    #endregion

    /// <summary>
    /// Builds the bar ID from city, type and extend, then applies the change through
    /// InternalChangeTimeEffectByBarId.
    /// </summary>
    public void InternalChangeTimeEffect(int cityId, TimeQueueType type, int extendId, int leftTime)
    {
        int barId = CalulateBarId(cityId, type, extendId);
        InternalChangeTimeEffectByBarId(barId, leftTime);
    }
    /// <summary>
    /// 获取行军时间队列
    /// </summary>
    /// <param name="cId"></param>
    /// <param name="mId"></param>
    /// <returns></returns>
    public MarchBar GetCitymarchBarInfoByID(int cId, int mId)
    {
        // The city ID goes into CalulateBarId, but for March the ID depends only on the march ID.
        Log.DTag("progressbar", "GetCitymarchBarInfoByID,{0}", mId);
        int bid = CalulateBarId(cId, TimeQueueType.March, mId);
        return AllBars.Find(bar => bar.BarId == bid) as MarchBar;
    }


    /// <summary>
    /// 获取所有行军队列
    /// </summary>
    /// <param name="cityid"></param>
    /// <returns></returns>
    public List<BaseBar> GetAllMarchs(int cityid)
    {
        // Returns busy march bars of one city as a new list; hidden bars are included.
        return AllBars.FindAll(bar => bar is MarchBar && bar.IsBusy && bar.CGuID == cityid);
    }

    /// <summary>
    /// 根据队列ID获取队列
    /// </summary>
    /// <param name="barid"></param>
    /// <returns></returns>
    public BaseBar GetCityBarByGuid(int barid)
    {
        // First bar with this ID, or null.
        return AllBars.Find(bar => bar.BarId == barid);
    }

    /// <summary>
    /// 当前城是否存在队列类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool HasBarByTimeQueueType(TimeQueueType type)
    {
        // Counts only busy bars of the current city.
        return AllBars.FindIndex(item => item.Type == type && item.CGuID == CCastleGuid && item.IsBusy) > -1;
    }

    /// <summary>
    /// 指定城池是否存在队列类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool HasBarByTimeQueueType(int cityid, TimeQueueType type)
    {
        // Unlike the one-argument overload, this one does not check IsBusy, so an idle bar of the
        // type also returns true.
        return AllBars.FindIndex(item => item.Type == type && item.CGuID == cityid) > -1;
    }

    /// <summary>
    /// 给列表进行城池排序，使得选中城池的行军排在队列的前面
    /// </summary>
    /// <param name="cityId"></param>
    /// <returns></returns>
    public List<BaseBar> SortCityTimebar(int cityId)
    {
        // Bars of the chosen city compare by Weight among themselves; a chosen-city bar against
        // any other bar compares as smaller, so it sorts before the others. Two bars that both
        // belong to other cities compare as equal, and the unstable sort may reorder them.
        Instance.AllBars.Sort((bar1, bar2) => bar1.CGuID == cityId && bar2.CGuID == cityId
            ? bar1.Weight.CompareTo(bar2.Weight) : bar1.CGuID == cityId ? -1 : bar2.CGuID == cityId ? 1 : 0);
        // Returns the shared AllBars list itself, sorted in place, not a copy.
        return Instance.AllBars;
    }

    /// <summary>
    /// Disposes each bar in AllBars, from the last to the first, then empties the list, so no bar
    /// of any city is left afterwards.
    /// </summary>
    public void ClearCityTimeQueue(int cityId)
    {
        Log.DTag("progressbar", "ClearCityTimeQueue cityId{0}", cityId);
        for (int i = AllBars.Count - 1; i >= 0; i--)
        {
            AllBars[i].Dispose();
        }

        AllBars.Clear();
    }

    /// <summary>
    /// 进战斗前清除所有的桢
    /// </summary>

    public void ClearCityBuildLandInfo(int cityId)
    {
        // Clears the build and land data of one castle; an unknown city is ignored.
        UserCastleInfo castle = GetCastleInfoByGuid(cityId);
        if (castle != null)
        {
            castle.BuildData.ClearCityBuildLandInfo();
        }
    }


    #region 获得时间队列
    /*
	* in battle,should clear the before sequence queue and request again
	* because when you init,the msg:s2c_city_backpack_op_response will
	* cannot recv;
	*/
    public void ReloadCityTimeQueue(int cityId)
    {
        // Only acts for a known castle. It requests that city's time queue, then march info for
        // every castle the player owns, because march bars of all cities share AllBars.
        var castle = GetCastleInfoByGuid(cityId);
        if (castle != null)
        {
            NetMgr.Instance.UINetCastleMsg.Send_GetTimeQueue_Request(cityId);
            for (int i = 0; i < CastlesInfo.Count; i++)
            {
                NetMgr.Instance.UINetCastleMsg.Send_GetCityMarchInfo_Request(CastlesInfo[i].GUID, 0);
            }
        }

    }
    #endregion

    /// <summary>
    /// One system notice built by ProcessBulltinData from a server placard: its type ID, its text
    /// lines and its raw image bytes.
    /// </summary>
    public class SystemBulltinData
    {
        public int Type;
        public List<string> Lines;
        public byte[] Pic;
    }
}
