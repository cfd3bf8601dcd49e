/*
 * Holds the client-side state of one player castle: identity, map position, race, level, resource
 * counters, troops, buffs, land and building lock state, and enemy marches heading toward it or
 * its armies. Parse fills most fields from a castle_info message, including a JSON reserve string,
 * while UpdateResource refreshes the resource counters from a separate response. InitBars
 * registers the castle's timed queue bars with DataMgr, and the MaxMarchLineCount setter adds
 * further MarchBars whenever the row count grows. Incoming marches go into two dictionaries keyed
 * by march id that share one Time.time timestamp table, and marches aimed at an army are also
 * linked to that army's own march id. The single-land SetCityLandLocked overload edits the list
 * stored by the list overload, so the list overload must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using proto.new_message;
using UnityEngine;

public class UserCastleInfo : CastleFace
{
    /// <summary>
    /// Enemy marches aimed at the castle itself, keyed by march_id; filled by AddAttackCastleMarchs
    /// and emptied by ResetAttack.
    /// </summary>
    public readonly Dictionary<int, OtherMarchInfo> AttackCastleMarchs = new Dictionary<int, OtherMarchInfo>();
    /// <summary>
    /// Enemy marches aimed at one of this castle's own marches, keyed by march_id; filled by
    /// AddAttackArmsMarchs and emptied by ResetAttack.
    /// </summary>
    public readonly Dictionary<int, OtherMarchInfo> AttackArmsMarchs = new Dictionary<int, OtherMarchInfo>();
    /// <summary>
    /// Links an enemy march id to the own march id it targets. It is written only when
    /// AddOtherMarchInfoList2Dic receives marchId &gt; 0 and is pruned by ResetMarchAttack;
    /// ResetAttack leaves it untouched.
    /// </summary>
    private readonly Dictionary<int, int> _otherMarchId2SelfMarchId = new Dictionary<int, int>();
    /// <summary>
    /// Time.time recorded at the last add or left-time update of each enemy march id, shared by
    /// both attack dictionaries and read back by GetBeAttackedTime.
    /// </summary>
    private readonly Dictionary<int, float> _otherMarchInfoTimes = new Dictionary<int, float>();

    public Dictionary<int, Buffinfo> Buffinfos = new Dictionary<int, Buffinfo>();
    public CastleState State;

    /// <summary>
    /// Backing field for MaxMarchLineCount; the setter compares the new value with it to work out
    /// how many MarchBars to add.
    /// </summary>
    private int _maxMarchLineCount;
    /// <summary>
    /// Id of the TimerMgr timer counting down ChangeRaceLeftTime; 0 means no timer has been started
    /// yet.
    /// </summary>
    private int _changeRaceLeftTimerId;
    public List<int> CityBuffList = new List<int>();
    public CityBuffAttribute BuffAttri;


    public ResourceData Res_food;
    public ResourceData Res_wood;
    public ResourceData Res_stone;
    public ResourceData Res_iron;
    public ResourceData Res_sliver;
    public bool HaveWorkShopItem = false;

    public ResourceData Res_popu;
    public ResourceData Res_magic;
    public ResourceData Res_culture;

    public ResourceData Res_OutputGold;
    public ResourceData Res_OutputPopulation;

    public Dictionary<string, UserTroopInfo> Troops;
    public List<UserTroopInfo> Armys;
    public List<UserTroopInfo> Traps;

    public List<BaseBar> AllBars = new List<BaseBar>();
    /// <summary>
    /// Last list passed to SetCityLandLocked(List); the single-land overload edits this same list
    /// in place and then feeds it back through the list overload.
    /// </summary>
    private List<city_land_info> _lands;

    public UserCastleInfo(int guid)
    {
        // Relic and reserve-service data are built with a reference to this castle, so they exist
        // before any other field is set.
        RelicData = new UserCastleRelicData(this);
        BuildData = new UserCastleBuildData();
        ReserveServiceData = new UserCastleReserveServiceData(this);

        this.GUID = guid;
        KingID = 0;
        Name = string.Empty;
        IconID = 0;
        Pos = new Vctor2();
        Race = RaceType.none;

        State = CastleState.Normal;
        PreArmyNum = 0;
        SetMaxMarchCount(0);
        TrapMaxNum = 0;
        TroopMaxNum = 0;

        HurtMaxNum = 0;
        HurtTrapMaxNum = 0;

        LastDefenseTime = 0;

        BuffAttri = new CityBuffAttribute();

        // Ids 1 to 5 here line up with the type codes UpdateCityWorkshop switches on: 1 food, 2
        // wood, 3 stone, 4 iron, 5 sliver.
        Res_food = new ResourceData(1);
        Res_wood = new ResourceData(2);
        Res_stone = new ResourceData(3);
        Res_iron = new ResourceData(4);
        Res_sliver = new ResourceData(5);

        // The remaining counters are all built with id 0, so they fall outside the 1 to 5 workshop
        // codes.
        Res_popu = new ResourceData(0);
        Res_magic = new ResourceData(0);
        Res_culture = new ResourceData(0);

        Res_OutputGold = new ResourceData(0);
        Res_OutputPopulation = new ResourceData(0);

        Troops = new Dictionary<string, UserTroopInfo>();
        Armys = new List<UserTroopInfo>();
        Traps = new List<UserTroopInfo>();

        PrisonList = new List<PrisoHeroInfo>();
    }

    public int GUID
    {
        get;
        set;
    }

    public int KingID
    {
        get;
        set;
    }

    public string Name
    {
        get;
        set;
    }

    // 当前的城市的头像Id
    public int IconID
    {
        get;
        set;
    }

    public Vctor2 Pos
    {
        get;
        set;
    }

    public RaceType Race
    {
        get;
        set;
    }

    public long PreArmyNum
    {
        get;
        set;
    }

    /// <summary>
    /// Set from marching_maxcount in Parse and copied in UpdateBaseInfo; it can only be changed
    /// through SetMaxMarchCount.
    /// </summary>
    public int MaxMarchCount { get; private set; }

    // 最大讨伐军数量  需要从服务器拿
    public long TrapMaxNum { get; set; }
    // 最大驻防军数量  需要从服务器拿
    public long TroopMaxNum { get; set; }
    // 最大陷阱数目
    public long HurtTrapMaxNum { get; set; }

    public bool IsNew { get; set; }

    /// <summary>
    /// Number of march rows; growing it registers one MarchBar per new row, while shrinking it only
    /// changes the stored value.
    /// </summary>
    public int MaxMarchLineCount
    {
        get { return _maxMarchLineCount; }
        set
        {
            if (_maxMarchLineCount != value)
            {
                Log.DTag("march", "MaxMarchLineCount Changed old:{0},new:{1}", _maxMarchLineCount, value);
                // a is the number of new rows and b the first new row index. Example: going from 2
                // to 4 gives a = 2, b = 2, so MarchBars with indices 2 and 3 are added.
                int a = value - _maxMarchLineCount;
                int b = _maxMarchLineCount;
                _maxMarchLineCount = value;
                if (a > 0)
                {
                    for (int i = 0; i < a; i++)
                    {
                        // Only the last bar of the batch passes true as the second argument of
                        // AddCityTimeQueue, matching the loop in InitBars.
                        DataMgr.Instance.AddCityTimeQueue(new MarchBar(GUID, new marchinfo(), b + i), i == (a - 1));
                    }
                }
            }
        }
    }

    public long TroopSize { get; set; }
    public int TroopSpeed { get; set; }
    public long TrapSize { get; set; }
    public int March_Speed_Increase { get; set; }
    public int Monster_March_Speed_Increase { get; set; }
    public int Trade_March_Speed_Increase { get; set; }

    public long Max_Barbarian_Hire_Num { get; set; }

    public long Left_Barbarian_Hire_Num { get; set; }

    public long Max_League_Hire_Num { get; set; }

    public long Left_League_Hire_Num { get; set; }

    public long Weight_Add { get; set; }

    public long HurtMaxNum { get; set; }

    public long Cur_Aid { get; set; }

    public bool Not_PRACTICE_ARMY { get; set; }

    public long MAX_AID_CAP { get; set; }

    public List<PrisoHeroInfo> PrisonList { get; set; }  //监狱武将

    public int PrisonLandId { get; set; }

    public int embassy_State { get; set; }
    public int LeagueRange { get; set; }
    public UInt64 LastDefenseTime { get; set; }

    /// <summary>
    /// 最近一条行军队列发起的类型
    /// </summary>
    public int LastMarchType { get; set; }

    public UserCastleRelicData RelicData { get; private set; }
  
    public UserCastleReserveServiceData ReserveServiceData {
        get;
        private set;
    }

    public UserCastleBuildData BuildData { get; private set; }

    public s2c_make_material_info_response MakeMaterialInfo { get; private set; }
    public int MakeMaterialTotalCd { get; private set; }
    public int ChangeRaceLeftTime { get; private set; }
    public bool HasBeAttacked { get; private set; }

    public void ResetAttack()
    {
        // Clears both attack dictionaries, the timestamps and the HasBeAttacked flag, but keeps
        // the enemy-to-own march links in _otherMarchId2SelfMarchId.
        AttackCastleMarchs.Clear();
        AttackArmsMarchs.Clear();
        _otherMarchInfoTimes.Clear();
        HasBeAttacked = false;
    }

    public void ResetMarchAttack(int marchId)
    {
        // Keys are copied with ToList so entries can be removed while looping; every enemy march
        // linked to marchId is dropped, not just the first.
        foreach (var key in _otherMarchId2SelfMarchId.Keys.ToList())
        {
            if (_otherMarchId2SelfMarchId[key] == marchId)
            {
                _otherMarchId2SelfMarchId.Remove(key);
            }
        }
    }

    public int GetBeAttackedMarchId(int attackId)
    {
        // Returns 0 when attackId has no link; stored links are always above 0 because only a
        // positive marchId is written.
        int result = 0;
        if (_otherMarchId2SelfMarchId.ContainsKey(attackId))
        {
            result = _otherMarchId2SelfMarchId[attackId];
        }
        else
        {
            LogUtil.Debug("cant found the BeAttacked march id attackid is {0}", attackId);
        }
        return result;
    }

    public void UpdateOtherMarchInfoLeftTime(int marchId, int leftTime)
    {
        // The timestamp is refreshed even when the id is in neither dictionary and only the error
        // log is written.
        _otherMarchInfoTimes[marchId] = Time.time;
        // The castle dictionary is checked first, so an id present in both only has its castle
        // entry updated.
        if (AttackCastleMarchs.ContainsKey(marchId))
        {
            AttackCastleMarchs[marchId].left_time = leftTime;
            EventSysteam.Raise_Rechange_ChangeTimeNotify(marchId);
        }
        else if (AttackArmsMarchs.ContainsKey(marchId))
        {
            AttackArmsMarchs[marchId].left_time = leftTime;
            EventSysteam.Raise_Rechange_ChangeTimeNotify(marchId);
        }
        else
        {
            Log.ETag("march", "cant found the march id {0} lefttime {1}", marchId, leftTime);
        }
    }


    public float GetBeAttackedTime(int attackId)
    {
        // Falls back to the current Time.time, so a caller measuring elapsed time from an unknown
        // id gets roughly zero.
        float result = Time.time;
        if (_otherMarchInfoTimes.ContainsKey(attackId))
        {
            result = _otherMarchInfoTimes[attackId];
        }
        else
        {
            Log.ETag("march", "cant found the BeAttacked march id attackid is {0}", attackId);
        }
        return result;
    }

    public void AddAttackCastleMarchs(List<OtherMarchInfo> marchInfos)
    {
        AddOtherMarchInfoList2Dic(AttackCastleMarchs, _otherMarchInfoTimes, marchInfos);
    }

    public void AddAttackArmsMarchs(List<OtherMarchInfo> marchInfos, int marchId)
    {
        AddOtherMarchInfoList2Dic(AttackArmsMarchs, _otherMarchInfoTimes, marchInfos, marchId);
    }




    public int GetBeAttackCount()
    {
        // A simple sum of both dictionaries, so a march id stored in both is counted twice.
        int result = AttackCastleMarchs.Count + AttackArmsMarchs.Count;
        return result;
    }

    public int GetRelationType()
    {
        // Result is the smallest relation_type over both dictionaries, with 0 meaning nothing was
        // found. Example: castle minimum 3, arms minimum 2 gives 2. Because 0 doubles as "no
        // result", a castle minimum of 0 is replaced by the arms minimum whatever its value.
        int result = 0;
        int temp = 0;
        if (AttackCastleMarchs.Count > 0)
        {
            temp = (int)AttackCastleMarchs
                .Values
                .Min(item => item.relation_type);
            if (result == 0)
            {
                result = temp;
            }
            else if (temp < result)
            {
                result = temp;
            }
        }

        if (AttackArmsMarchs.Count > 0)
        {
            temp = (int)AttackArmsMarchs
                .Values
                .Min(item => item.relation_type);
            if (result == 0)
            {
                result = temp;
            }
            else if (temp < result)
            {
                result = temp;
            }
        }
        return result;
    }



    private void AddOtherMarchInfoList2Dic(Dictionary<int, OtherMarchInfo> dic, Dictionary<int, float> dic2, List<OtherMarchInfo> marchInfos, int marchId = 0)
    {
        // HasBeAttacked only ever goes from false to true here; any non-empty list sets it, and
        // ResetAttack clears it.
        if (!HasBeAttacked && marchInfos.Count > 0)
        {
            HasBeAttacked = true;
        }
        for (int i = 0; i < marchInfos.Count; i++)
        {
            OtherMarchInfo info = marchInfos[i];
            int key = (int) info.march_id;
            // An existing entry with the same march_id is overwritten, and its timestamp restarts
            // at the current Time.time.
            dic[key] = info;
            dic2[key] = Time.time;
            // Only army attacks pass marchId > 0, so only they record the link and dispatch
            // CASTLE_BEATTACKED_ADD; castle attacks raise no event here.
            if (marchId > 0)
            {
                _otherMarchId2SelfMarchId[key] = marchId;
                EventMgr.Instance.DispatchEvent(new CoreEvent<int>(CoreEvent.CASTLE_BEATTACKED_ADD, (int) info.march_id));
            }
        }
    }

    public int TreatSpeed
    {
        get;
        set;
    }

    public int ExpendSpeed
    {
        get;
        set;
    }

    public KeyValuePair<int, int> CityBuffType
    {
        get;
        set;
    }

    public KeyValuePair<int, int> CityMagicType
    {
        get;
        set;
    }

    public int HasNewHero
    {
        get;
        set;
    }

    public void SetMaxMarchCount(int count)
    {
        this.MaxMarchCount = count;
    }

   


    public void InitBars()
    {

        // The population bar is registered only while the castle level is below 21.
        if (Level < 21)
        {
            //计算出受保护的人口队列
            DataMgr.Instance.AddCityTimeQueue(new PopulationBar(this.GUID));
        }


        DataMgr.Instance.AddCityTimeQueue(new TechnologyBar(new CityTechInfo(), this.GUID, 0, 0));

        DataMgr.Instance.AddCityTimeQueue(new BuildingBar(new CityBuildInfo(), this.GUID, 0, 0));
        DataMgr.Instance.AddCityTimeQueue(new EquipBar(-1, this.GUID, 0, 0));

        DataMgr.Instance.AddCityTimeQueue(new TaskBar(new OperationTaskData() { taskType = TaskType.DailyTask }, this.GUID, 0));
        DataMgr.Instance.AddCityTimeQueue(new TaskBar(new OperationTaskData() { taskType = TaskType.AllianceTask }, this.GUID, 0));
        DataMgr.Instance.AddCityTimeQueue(new TaskBar(new OperationTaskData() { taskType = TaskType.VipTask }, this.GUID, 0));
        DataMgr.Instance.AddCityTimeQueue(new TroopBar(0, this.GUID, 0, 0));
        DataMgr.Instance.AddCityTimeQueue(new TrapBar(0, this.GUID, 0, 0));

        DataMgr.Instance.AddCityTimeQueue(new HeroEnergyBar(this.GUID));
        DataMgr.Instance.AddCityTimeQueue(new MagicBoxBar(this.GUID));
        DataMgr.Instance.AddCityTimeQueue(new DragonGoldBar(this.GUID));
        DataMgr.Instance.AddCityTimeQueue(new DragonMagicBar(this.GUID));
        DataMgr.Instance.AddCityTimeQueue(new AllianceBar(this.GUID, 0, 0));
        DataMgr.Instance.AddCityTimeQueue(new RelicBar(this.GUID));
        DataMgr.Instance.AddCityTimeQueue(new MagicPowerBar(this.GUID));
        DataMgr.Instance.AddCityTimeQueue(new MagicWorkshopMaterialBar(this.GUID, 0, 0));
        DataMgr.Instance.AddCityTimeQueue(new UnLockLandBar(new CityLandInfo(), this.GUID, 0, 0));

        // March bars are indexed from 0 to MaxMarchLineCount - 1, and only the last call passes
        // true.
        for (int i = 0; i < MaxMarchLineCount; i++)
        {
            DataMgr.Instance.AddCityTimeQueue(new MarchBar(GUID, new marchinfo(), i), i == MaxMarchLineCount - 1);
        }

        // A recovery bar is added only when population is below its store cap and the castle is in
        // the Normal state.
        if (Res_popu.CurrentNum < Res_popu.StoreNum && State == CastleState.Normal)
        {
            var bar = new RecoverPopulationBar(this.GUID,
                (int)(((Res_popu.StoreNum - Res_popu.CurrentNum) / (Res_popu.OutputNum / 3600f))));
            DataMgr.Instance.AddCityTimeQueue(bar, true);
        }
    }


    public void UpdateBaseInfo(UserCastleInfo info)
    {
        // Copies identity, position, race, level, IsNew, march count and state only; name,
        // resources, troops and MaxMarchLineCount are left as they are.
        KingID = info.KingID;
        IconID = info.IconID;
        Pos = info.Pos;
        Race = info.Race;
        Log.I("build","UpdateLevel {0}", info.Level);
        SetLevel(info.Level);
        IsNew = info.IsNew;
        SetMaxMarchCount(info.MaxMarchCount);
        State = info.State;
    }


    public long GetResNum(string resName)
    {
        // Matches only the seven names below; any other name, culture included, yields 0.
        if (resName == "food")
        {
            return Res_food.CurrentNum;
        }
        else if (resName == "sliver")
        {
            return Res_sliver.CurrentNum;
        }
        else if (resName == "wood")
        {
            return Res_wood.CurrentNum;
        }
        else if (resName == "iron")
        {
            return Res_iron.CurrentNum;
        }
        else if (resName == "stone")
        {
            return Res_stone.CurrentNum;
        }
        else if (resName == "population")
        {
            return Res_popu.CurrentNum;
        }
        else if (resName == "magic")
        {
            return Res_magic.CurrentNum;
        }
        else
        {
            return 0;
        }
    }

    public long MysticalGetResNum(string resName)
    {
        // Maps the five resource item names to the basic resource counters; any other name yields
        // 0.
        if (resName == "Item_resources_food_core")
        {
            return Res_food.CurrentNum;
        }
        else if (resName == "Item_resources_sliver_core")
        {
            return Res_sliver.CurrentNum;
        }
        else if (resName == "Item_resources_wood_core")
        {
            return Res_wood.CurrentNum;
        }
        else if (resName == "Item_resources_iron_core")
        {
            return Res_iron.CurrentNum;
        }
        else if (resName == "Item_resources_stone_core")
        {
            return Res_stone.CurrentNum;
        }
        else
        {
            return 0;
        }
    }

    public void SortTroops()
    {
        UIUsefulTool.DictonarySort(this.Troops);
    }

    public int GetTroopNormalNum(string troopId)
    {
        int count = 0;
        // Returns 0 for an unknown troop id instead of failing.
        if (Troops.ContainsKey(troopId))
        {
            UserTroopInfo troopInfo = Troops[troopId];
            count = troopInfo.NormNum;
        }
        return count;
    }

    // 种族变化
    public bool UpdateRace(RaceType rType)
    {
        // Race is assigned either way; the return value only reports whether it actually changed.
        var result = Race != rType;
        Race = rType;
        return result;
    }

    public bool UpdateLevel(int lv)
    {
        var result = false;
        var oldLevel = this.Level;

        // The new level is always applied, even when lower, but true is returned only when it
        // rises.
        SetLevel(lv);
        if (Level > oldLevel)
        {
            result = true;
        }
        return result;
    }

    public int LeftFireTime
    {
        get
        {
            // 0 means no defence time has been recorded, and no countdown is shown.
            if (LastDefenseTime == 0)
            {
                return 0;
            }

            // Seconds left in a 3600-second window that starts at LastDefenseTime. Example: a
            // defence 1000 seconds ago gives 3600 - 1000 = 2600; results above 3600 are turned
            // into 0.
            var temp = 3600 - (DateTimeUtil.ServerTime - LastDefenseTime);
            if (temp > 3600)
            {
                temp = 0;
            }

            return Convert.ToInt32(temp);
        }
    }

    // 更新城市名字
    public void UpdateCityName(string name)
    {
        this.Name = name;
    }

    // 更新CitLevel
    public bool UpdateCityLevel(int cityId, int level)
    {
        // CASTLE_INFO_CITYLEVELUP is dispatched only when the level rises; cityId is used only in
        // the log line.
        var result = this.UpdateLevel(level);
        if (result)
        {
            Log.I("castle", "castle {0} levelup to {1}", cityId, level);

            EventMgr.Instance.DispatchEvent<UserCastleInfo>(new CoreEvent<UserCastleInfo>(CoreEvent.CASTLE_INFO_CITYLEVELUP, this));
        }

        return result;
    }

    // 更新城市状态
    public void UpdateCityState(CastleState state)
    {
        this.State = state;
    }

    // 更新城市工坊变化
    public void UpdateCityWorkshop(int cityid, int type, int value)
    {
        // Type codes 1 to 5 follow the ids given to the resource counters in the constructor; any
        // other code changes nothing, and cityid is not used.
        var resTypeInfo = type;
        switch (resTypeInfo)
        {
            case 1:
                {
                    this.Res_food.WorkShopOutput = value;
                    break;
                }

            case 2:
                {
                    this.Res_wood.WorkShopOutput = value;
                    break;
                }

            case 3:
                {
                    this.Res_stone.WorkShopOutput = value;
                    break;
                }

            case 4:
                {
                    this.Res_iron.WorkShopOutput = value;
                    break;
                }

            case 5:
                {
                    this.Res_sliver.WorkShopOutput = value;
                    break;
                }
        }
    }

    public void UpdateChangeRaceLeftTime(int leftTime)
    {
        ChangeRaceLeftTime = leftTime;
        // Any running countdown is removed first, so repeated calls never leave two timers
        // decrementing the same value.
        if (_changeRaceLeftTimerId > 0)
        {
            TimerMgr.Instance.RemoveTimer(_changeRaceLeftTimerId);
        }
        // The callback subtracts one per tick and returns true, and returns false once the count
        // has reached 0 or below.
        _changeRaceLeftTimerId = TimerMgr.Instance.AddTimer(() =>
        {
            if (ChangeRaceLeftTime <= 0)
            {
                return false;
            }

            ChangeRaceLeftTime--;
            return true;
        }, 0f, 1);
    }

    public void Parse(castle_info msg)
    {
        if (msg != null)
        {
            // Identity and map fields come straight from the message; Pos must be set before
            // ParseFace, which receives it.
            GUID = (int)msg.city_id;
            KingID = (int)msg.kingdom;
            IconID = msg.iconId;
            Name = msg.city_name;
            Pos = new Vctor2(msg.grid_x, msg.grid_y);
            Race = (RaceType)msg.race;
            Log.I("build","UpdateLevel2 {0}", msg.level);
            SetLevel(msg.level);
            // Setting MaxMarchLineCount goes through its setter, so a larger marching_maxrow
            // registers extra MarchBars right away.
            SetMaxMarchCount(msg.marching_maxcount);
            MaxMarchLineCount = msg.marching_maxrow;
            State = (CastleState)msg.state;
            TroopMaxNum = msg.army_maxnum;
            TrapMaxNum = msg.trap_maxnum;


            // last_defence and castle_face are optional keys, but embassy, max_tribe, left_tribe,
            // max_guard, left_guard and league_range are read without a Contains check.
            if (msg.reserve != string.Empty)
            {
                LitJson.JsonData jd = LitJson.JsonMapper.ToObject(msg.reserve);
                if (jd.Contains("last_defence"))
                {
                    LastDefenseTime = UInt64.Parse(jd["last_defence"].ToString());
                }

                if (jd.Contains("castle_face"))
                {
                    string faceInfo = jd["castle_face"].ToJson();
                    // Forwards the face section as a JSON string, together with the city id and
                    // the position just set, to the inherited ParseFace.
                    ParseFace(faceInfo, (int)msg.city_id, Pos);
                }
                embassy_State = int.Parse(jd["embassy"].ToString());
                Max_Barbarian_Hire_Num = long.Parse(jd["max_tribe"].ToString());
                Left_Barbarian_Hire_Num = long.Parse(jd["left_tribe"].ToString());
                Max_League_Hire_Num = long.Parse(jd["max_guard"].ToString());
                Left_League_Hire_Num = long.Parse(jd["left_guard"].ToString());
                LeagueRange = int.Parse(jd["league_range"].ToString());
                // These four fields are parsed in order inside one try; on the first failure the
                // exception is reported, fields already parsed keep their new values, and the rest
                // keep their old ones.
                try
                {
                    Weight_Add = long.Parse(jd["weright_add"].ToString());
                    HurtMaxNum = long.Parse(jd["max_hurt"].ToString());
                    MAX_AID_CAP = long.Parse(jd["max_aid"].ToString());
                    Cur_Aid = long.Parse(jd["cur_aid"].ToString());
                }    //  没有上边的数据，来判断版本号
                catch (Exception e)
                {
                    GalveniaSDK.ReportException(e, "请服务器更新" + e);
                }
            }

        }
        else
        {
            Log.W("castle_info 信息为空！");
        }
    }

    public void UpdateResource(s2c_castle_resourece_response resp)
    {
        // The five basic resources take current, hourly output, cap and protect values from the
        // response. Food's expend comes from resp.expendFood, while the other four keep their own
        // ExpendNum.
        this.Res_food.UpdateResNum(resp.food.res_current_value,
            resp.food.res_hour_output,
            resp.food.res_store_max,
            resp.food.res_store_protect,
            (int)resp.expendFood
        );

        this.Res_sliver.UpdateResNum(resp.sliver.res_current_value,
            resp.sliver.res_hour_output,
            resp.sliver.res_store_max,
            resp.sliver.res_store_protect,
            this.Res_sliver.ExpendNum
        );

        this.Res_wood.UpdateResNum(resp.wood.res_current_value,
            resp.wood.res_hour_output,
            resp.wood.res_store_max,
            resp.wood.res_store_protect,
            this.Res_wood.ExpendNum
        );

        this.Res_stone.UpdateResNum(resp.stone.res_current_value,
            resp.stone.res_hour_output,
            resp.stone.res_store_max,
            resp.stone.res_store_protect,
            this.Res_stone.ExpendNum
        );

        this.Res_iron.UpdateResNum(resp.iron.res_current_value,
            resp.iron.res_hour_output,
            resp.iron.res_store_max,
            resp.iron.res_store_protect,
            this.Res_iron.ExpendNum
        );

        // Workshop outputs are overwritten on every resource refresh, so values set by
        // UpdateCityWorkshop last only until the next response.
        this.Res_food.WorkShopOutput = resp.mill_food;
        this.Res_wood.WorkShopOutput = resp.mill_wood;
        this.Res_stone.WorkShopOutput = resp.mill_stone;
        this.Res_iron.WorkShopOutput = resp.mill_iron;
        this.Res_sliver.WorkShopOutput = resp.mill_sliver;

        // Population and magic keep their existing ProtectNum and ExpendNum; only current, rate
        // and cap come from the response.
        this.Res_popu.UpdateResNum(resp.population.res_current_value, resp.population.res_hour_output,
            resp.population.res_store_max,
            this.Res_popu.ProtectNum,
            this.Res_popu.ExpendNum);

        this.Res_magic.UpdateResNum(resp.magic.magic_cur,
            resp.magic.magic_recover,
            resp.magic.magic_max,
            this.Res_magic.ProtectNum,
            this.Res_magic.ExpendNum
        );

        this.Res_magic.last_update_time = resp.magic.last_update;
    }

    public void CalMakeMaterialTotalCd(s2c_make_material_info_response resp = null)
    {
        // Passing no response recomputes the cooldown from the last stored MakeMaterialInfo.
        if (resp != null)
            this.MakeMaterialInfo = resp;
        this.MakeMaterialTotalCd = this.CanMakeMaterial();
    }

    public int CanMakeMaterial()
    {
        // Returns 1 while no material info is stored. Otherwise it is the seconds until end_time
        // minus 1800 per user level. Example: end_time 5000 seconds ahead at user level 2 gives
        // 5000 - 3600 = 1400. The level comes from DataMgr's user data, not from this castle.
        if (this.MakeMaterialInfo == null)
            return 1;
        return this.MakeMaterialInfo.end_time - (int)DateTimeUtil.ServerTime - 1800 * DataMgr.Instance.UserData.Level;
    }

    public int CanMakeMaterial2()
    {
        // Same as CanMakeMaterial but without the per-level 1800-second reduction, so it is the
        // raw seconds until end_time.
        if (this.MakeMaterialInfo == null)
            return 1;
        return this.MakeMaterialInfo.end_time - (int)DateTimeUtil.ServerTime;
    }

    /// <summary>
    /// 设置城市土地解锁锁定状态
    /// </summary>
    /// <param name="landInfo">本地土地信息</param>
    public bool SetCityLandLocked(CityLandInfo landInfo)
    {
        // Relies on _lands having been set by the list overload. A known tile has its state
        // overwritten; an unknown tile is appended only when its new state is not locked.
        int index = this._lands.FindIndex(item => item.tile_id == landInfo.LandID);
        if (index > -1)
        {
            this._lands[index].tile_state = (uint)landInfo.State;
        }
        else
        {
            if (landInfo.State != landState.locked)
            {
                this._lands.Add(new city_land_info { tile_id = (uint)landInfo.LandID, tile_state = (uint)landInfo.State });
            }
        }
        return this.SetCityLandLocked(this._lands);
    }

    /// <summary>
    /// 设置城市土地解锁锁定状态
    /// </summary>
    /// <param name="lands">网络传输土地信息</param>
    public bool SetCityLandLocked(List<city_land_info> lands)
    {
        // The list is stored even when it is null or empty, and false is returned in that case
        // without touching BuildData.
        _lands = lands;
        bool result = false;
        if (null == lands || lands.Count == 0)
        {
            Log.ETag("build", "lands is null or count is 0");
        }
        else
        {
            // Every known land resets its lock level, and any land missing from the list is forced
            // to locked; lands that are in the list keep the state they already have, which
            // SetCityLandMsgList sets.
            foreach (var key in this.BuildData.CityLands.Keys)
            {
                this.BuildData.CityLands[key].InitLockLv();
                var index = lands.FindIndex(item => item.tile_id == key);
                if (index == -1)
                {
                    this.BuildData.SetLand(key, landState.locked);
                }
            }
            result = true;
        }

        return result;
    }

    public bool SetCityLandMsgList(List<city_land_info> lands)
    {
        bool result = false;
        if (null == lands || lands.Count == 0)
        {
            Log.ETag("build", "lands is null or count is 0");
        }
        else
        {
            // Each listed tile's state is written into BuildData, and a single
            // CASTLE_UPDATE_LANDLIST event follows; an empty or null list returns false and
            // dispatches nothing.
            for (int i = 0; i < lands.Count; i++)
            {
                this.BuildData.SetLand((int)lands[i].tile_id, (landState)lands[i].tile_state);
            }
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(CoreEvent.CASTLE_UPDATE_LANDLIST, true));
            result = true;
        }

        return result;
    }

    public bool SetCityBuildMsgList(List<city_build_info> builds)
    {
        bool result = false;
        for (int i = 0; i < builds.Count; i++)
        {
            // Each entry becomes a CityBuildInfo stored under its land id, so a later build on the
            // same tile goes through AddBuild with the same key. The result is always true.
            var cityBuildInfo = new CityBuildInfo((int)builds[i].build_id, (int)builds[i].tile_id, (buildState)builds[i].build_state);
            cityBuildInfo.InitLockLv();

            this.BuildData.AddBuild(cityBuildInfo.LandID, cityBuildInfo);
        }

        result = true;

        return result;
    }

    // 清除城市buff
    public void ClearCityBuffInfo(BuffType type)
    {
        // All empties the whole table; CityBuff and MagicBuff remove only entries whose buff_Type
        // matches, and any other type changes nothing.
        if (type == BuffType.All)
        {
            this.Buffinfos.Clear();
        }
        else if (type == BuffType.CityBuff)
        {
            ClearCityBuff();
        }
        else if (type == BuffType.MagicBuff)
        {
            ClearMagicBuff();
        }
    }

    private void ClearCityBuff()
    {
        // Keys are copied first so entries can be removed while looping.
        foreach (var key in this.Buffinfos.Keys.ToList())
        {
            Buffinfo buffinfo = this.Buffinfos[key];
            if (buffinfo.buff_Type == (int)BuffType.CityBuff)
            {
                this.Buffinfos.Remove(key);
            }
        }
    }

    private void ClearMagicBuff()
    {
        foreach (var key in this.Buffinfos.Keys.ToList())
        {
            Buffinfo buffinfo = this.Buffinfos[key];
            if (buffinfo.buff_Type == (int)BuffType.MagicBuff)
            {
                this.Buffinfos.Remove(key);
            }
        }
    }

    public bool AddCityBuffInfo(Buffinfo buff)
    {
        // A buff with an existing buff_id replaces the old entry; the method always returns true.
        this.Buffinfos[buff.buff_id] = buff;
        return true;
    }

    public void ClearCityBuffState()
    {
        // Only the id list is cleared; entries in Buffinfos stay until ClearCityBuffInfo removes
        // them.
        CityBuffList.Clear();
    }
}
