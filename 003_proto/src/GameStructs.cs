/// <summary>
/// Declares plain data structs with public mutable fields and no methods. Being value types, each
/// is copied on assignment and when passed by value, so changing a field of a copy leaves the
/// original unchanged; a List&lt;T&gt; indexer returns a copy, which is why list[i].field = x does
/// not compile. A new instance has null strings and reference-type fields, zero numbers and enums
/// at 0, so Res_Data.type starts as Res_Type.None.
/// </summary>
public struct Idkey
{
    public string Id;
    public string name;
}

public struct ItemPos
{
    public int ItemId;
    public ItemMgr.ItemType ItemType;
    public int ShopId;
    public UnityEngine.Vector3 Pos;
    public BuyType BuyType;
    public UIItem Item;
    public BaseBar Bar;
}

public struct JoinBattleMass
{
    public int itemId;
    public int userItemNum;
}

public struct JoinBattleMassTimer
{
    /// <summary>
    /// Nothing here ties leftTimer to totalTimer; whoever fills the struct sets both.
    /// </summary>
    public int totalTimer;
    public int leftTimer;
}

public struct MassRoleInfo
{
    public string name;
    public string cityName;
    public string leagueFlag;
    public int userId;
    public int kingdom;
    public Vctor2 grid;
    public int cityId;
}

public struct OperationTaskData
{
    public TaskType taskType;
    public int taskId;
    public DailyTaskOperationType operationType;
    public int leftTime;
}

public struct RankingData
{
    public string playerName;
    public string cityName;
    public string heroName;
    public string leagueName;
    public string legueTag;
    public int playerIcon;
    public int playerID;
    public int legueID;
    public long scores;
    public int viplv;
    public proto.new_message.league_flag_info leagueFlagInfo;
}

public struct ReconArmyStruct
{
    public int ArmyId;
    public int ArmyNumber;
    public int isNameHide;
    public int isValueFuzzy;
}

public struct ReformItemComArg
{
    public int Time;
    public string KeyTitle;
    public string Icon;
}

public struct Res_Data
{
    public Res_Type type;
    public int tech_add;
    public int hero_add;
    public int system_add;
    public int race_add;
    public int itemBuff_add;
    public int vip_add;
    public int relics_add;
    /// <summary>
    /// all_add is its own field, not derived from the seven bonuses above, so a writer sets it
    /// separately.
    /// </summary>
    public int all_add;
}

public struct SystemData
{
    public int system_pos;
    public int system_id;
    public int system_level;
    public int system_state;
    public int system_active;
}

public struct TargetSystemData
{
    public int cityId;
    public proto.new_message.SystemType type;
    public int systemId;
    public int reformLeftTime;
    public int systemLv;
    public int selectSystem;
}

public struct TaskItemData
{
    public int itemId;
    public int itemNum;
    public ItemMgr.ItemType itemType;
}

public struct TreasureMapData
{
    public int ItemId;
    public Vctor2 Target;
    public int TargetK;
    public string Deadline;
}

public struct WordPopInfo
{
    public WordPopType PopType;
    public PointInfo LandInfo;
}
