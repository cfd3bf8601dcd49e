/// <summary>
/// Declares numeric enumerations, each member's number written out, so reordering lines changes
/// nothing while changing a number changes meaning. Three use a uint base (MassOperationType,
/// ResourceType, WordPopType) and two are internal to the assembly. default(T) of each is 0, a
/// named member only where one is declared as 0, and casting an unlisted number gives an unnamed
/// value instead of an error. None carries the Flags attribute.
/// </summary>
public enum InfoTypt
{
    /// <summary>
    /// Numbering starts at 1, so default(InfoTypt) is 0 and matches no member.
    /// </summary>
    res = 1,
    army = 2,
    reinforcements = 3,
    trap = 4,
    buff = 5,
}

public enum ItemType
{
    /// <summary>
    /// A separate type from ItemMgr.ItemType, which ItemPos and TaskItemData use; converting
    /// between the two needs an explicit cast.
    /// </summary>
    SpeedUp_build = 0,
    SpeedUp_Train = 1,
    SpeedUp_march = 2,
}

public enum JoinAlliancePopEntry
{
    None = 0,
    Alliance = 1,
    ChatSystem = 2,
    MainMenu = 3,
}

public enum LEAGUE_ATTR_TYPE
{
    /// <summary>
    /// Numbers skip 2, 6 and 9 and jump from 27 to 50 and from 62 to 81, so they can't serve as
    /// dense array indices; a new attribute needs a number not yet taken.
    /// </summary>
    LEAGUE_ATTR_TYPE_Capital = 1,
    LEAGUE_ATTR_TYPE_Power = 3,
    LEAGUE_ATTR_TYPE_Cur_Level = 4,
    LEAGUE_ATTR_TYPE_Max_Level = 5,
    LEAGUE_ATTR_TYPE_Indenture = 7,
    LEAGUE_ATTR_TYPE_Manuscript = 8,
    LEAGUE_ATTR_TYPE_LCastle_State = 10,
    LEAGUE_ATTR_TYPE_Fight_count = 11,
    LEAGUE_ATTR_TYPE_LCastle_Local = 12,
    LEAGUE_ATTR_TYPE_Boom_Data = 13,
    LEAGUE_ATTR_TYPE_Last_Exile_time = 14,
    LEAGUE_ATTR_TYPE_COMMENT = 15,
    LEAGUE_ATTR_TYPE_REFESH_PRICE = 16,
    LEAGUE_ATTR_TYPE_GROUP_BUY = 17,
    LEAGUE_ATTR_TYPE_City_Power = 18,
    LEAGUE_ATTR_TYPE_Army_Power = 19,
    LEAGUE_ATTR_TYPE_Army_Count = 20,
    LEAGUE_ATTR_TYPE_LOSE_INFO = 21,
    LEAGUE_ATTR_TYPE_ENEMY_LIST = 22,
    LEAGUE_ATTR_TYPE_GIFT_LEVEL = 23,
    LEAGUE_ATTR_TYPE_GIFT_POINT = 24,
    LEAGUE_ATTR_TYPE_FRIEND_LIST = 25,
    LEAGUE_ATTR_TYPE_ZONE_BUY_TIMES = 26,
    LEAGUE_ATTR_TYPE_MAX_MEMBER_LIMIT = 27,
    LEAGUE_ATTR_TYPE_Help_Num = 50,
    LEAGUE_ATTR_TYPE_Kill_Monster = 51,
    LEAGUE_ATTR_TYPE_Fight_Win = 52,
    LEAGUE_ATTR_TYPE_Fight_Fail = 53,
    LEAGUE_ATTR_TYPE_War_Win = 54,
    LEAGUE_ATTR_TYPE_War_Fail = 55,
    LEAGUE_ATTR_TYPE_Destroy_Castle = 56,
    LEAGUE_ATTR_TYPE_Exile_Castle = 57,
    LEAGUE_ATTR_TYPE_Destroy_League_Castle = 58,
    LEAGUE_ATTR_TYPE_Exile_League_Castle = 59,
    LEAGUE_ATTR_TYPE_Kill_Army = 60,
    LEAGUE_ATTR_TYPE_Lost_Army = 61,
    LEAGUE_ATTR_TYPE_Limit_Event = 62,
    LEAGUE_ATTR_TYPE_ZONE_LIST = 81,
}

public enum Langue_Type
{
    /// <summary>
    /// default(Langue_Type) is type_Chinese at 0, so an unset value reads as that member rather
    /// than as missing.
    /// </summary>
    type_Chinese = 0,
    type_ChinaTaiwan = 1,
    type_ChinaHK = 2,
    type_USA = 3,
    type_Japan = 4,
    type_Korea = 5,
    type_Russia = 6,
    type_Turkey = 7,
}

public enum League_Build_id
{
    ZhuJianZhu = 1,
    LianMengJunXuChu = 2,
    MaoXianZheGongHui = 3,
    LianMengJunYing = 4,
    LianMengShangDian = 5,
    YanJiuSuo = 6,
    ZhanZhengDaTing = 7,
    LianMengDuanZaoFang = 8,
    LianMengCangKu = 9,
    LiuYanBan = 10,
}

public enum LeguageNoticeType
{
    Add = 1,
    Leave = 2,
    Dismiss = 3,
    ZhudongXuanzhan = 4,
    BeidongXuanzhan = 5,
    LianmengYihe = 6,
    Win = 7,
    Kick = 8,
    Kicked = 9,
    Donate = 10,
}

public enum Log_Type
{
    none_Type = 0,
    /// <summary>
    /// Donation kinds run 1 to 9 here but 2 to 10 in Oreder_Type, so a cast between the two shifts
    /// meaning: log_type_donate_food is 1, and 1 as Oreder_Type is oreder_type_week_contribute.
    /// </summary>
    log_type_donate_food = 1,//food捐赠粮食
    log_type_donate_wood = 2,//木材
    log_type_donate_stone = 3,//石料
    log_type_donate_iron = 4,//铸铁
    log_type_donate_silver = 5,//银币
    log_type_donate_gold = 6,//金币
    log_type_donate_indenture = 7,//契约
    log_type_donate_manuscript = 8,//手抄本
    log_type_donate_spice = 9,//香料
    /// <summary>
    /// 10 is skipped, so league_end keeps 11, the same number as oreder_type_league_end.
    /// </summary>
    log_type_League_end = 11,
}

public enum Magic_play_type
{
    normal = 0,
    error_Targert = 1,
    noEnough_Magic = 2,
    magic_Weak = 3,
    no_Effect = 4,
    outside_targert = 5,
}

public enum March_EventType
{
    /// <summary>
    /// no_value at -1 stays apart from Do_nothing at 0, and only Do_nothing is what
    /// default(March_EventType) gives; 2 has no member.
    /// </summary>
    no_value = -1,
    Do_nothing = 0,
    attack = 1,
    disappear = 3,
    speedup = 4,
    allDie = 5,
    Monster_die = 6,
}

public enum MassItemType
{
    AddMarchSpeed = 0,
    AdvanceAttack = 1,
}

public enum MassMarchType
{
    Warting = 0,
    GoMarch = 1,
}

public enum MassOperationType : uint
{
    /// <summary>
    /// March and Cancel reuse 1 and 2, so a switch can't list both names of a pair as cases
    /// (duplicate label), and ToString on 1 or 2 may print either name.
    /// </summary>
    UserItem = 1u,
    DissolveMass = 2u,
    March = UserItem,       // item 43211 spent to send the mass off now (UIUserBattleMassItem attack mode)
    Cancel = DissolveMass,  // the mass is dissolved: its screen closes and it leaves the list
}

public enum Mass_Type
{
    Massing_Already = 1,
    Massing_Marching = 2,
    Massing_Reading = 3,
    Massing_Free = 4,
}

public enum MaterialType
{
    res = 1,
    item = 2,
    material = 3,
    equip = 4,
    glyph = 5,
    gem = 6,
}

public enum NetWorkState
{
    /// <summary>
    /// Closed is 0, so a field of this type that was never assigned reads as Closed.
    /// </summary>
    Closed = 0,
    Connecting = 1,
    Connected = 2,
    Disconnected = 3,
    Timeout = 4,
    Error = 5,
    Stop = 6,
    Open = 7,
}

public enum NotifyPicture
{
    /// <summary>
    /// Null is 0 and the default; 1 to 17 have no gap, so a new picture takes 18, since reusing a
    /// listed number silently makes an alias.
    /// </summary>
    Null = 0,
    Tips_Icon_Army_001 = 1,
    Tips_Icon_Arrive_001 = 2,
    Tips_Icon_Build_001 = 3,
    Tips_Icon_Castmagic_001 = 4,
    Tips_Icon_Clash_001 = 5,
    Tips_Icon_Create_001 = 6,
    Tips_Icon_Fight_001 = 7,
    Tips_Icon_Help_001 = 8,
    Tips_Icon_Magic_001 = 9,
    Tips_Icon_Mail_001 = 10,
    Tips_Icon_Medical_001 = 11,
    Tips_Icon_Resource_001 = 12,
    Tips_Icon_Spy_001 = 13,
    Tips_Icon_System_001 = 14,
    Tips_Icon_Task_001 = 15,
    Tips_Icon_Tech_001 = 16,
    Tips_Icon_Train_001 = 17,
}

public enum NotifyPos
{
    Top = 0,
    Middle = 1,
    Bottom = 2,
}

public enum OpenItemType
{
    Backpack = 0,
    Shop = 1,
}

public enum OpenSystemType
{
    System = 0,
    Research = 1,
}

public enum Oreder_Type
{
    /// <summary>
    /// Values form three runs, 1 to 11, 101 to 104 and 150 to 157; 12 to 100 and 105 to 149 are
    /// unnamed.
    /// </summary>
    none_Type = 0,
    oreder_type_week_contribute = 1,
    oreder_type_donate_food = 2,//food捐赠粮食
    oreder_type_donate_wood = 3,//木材
    oreder_type_donate_stone = 4,//石料
    oreder_type_donate_iron = 5,//铸铁
    oreder_type_donate_silver = 6,//银币
    oreder_type_donate_gold = 7,//金币
    oreder_type_donate_indenture = 8,//契约
    oreder_type_donate_manuscript = 9,//手抄本
    oreder_type_donate_spice = 10,//香料
    oreder_type_league_end = 11,
    oreder_type_league_power = 101,
    oreder_type_league_level = 102,
    oreder_type_league_kill_enemy = 103,
    oreder_type_global_league_end = 104,
    oreder_type_player_power = 150,
    oreder_type_castle_level = 151,
    oreder_type_hero_level = 152,
    oreder_type_kill_enemy = 153,
    oreder_type_kill_monster = 154,
    oreder_type_destroy_tribe = 155,
    oreder_type_destroy_castle = 156,
    oreder_type_fight_win = 157,
}

public enum PointType
{
    /// <summary>
    /// Build at -1 lies outside the 0 to 10 run; default(PointType) is type_terrain at 0, not
    /// type_none at 1, so an unset value reads as type_terrain.
    /// </summary>
    Build = -1,
    type_terrain = 0,
    type_none = 1,
    type_playercastle = 2,
    type_guildcastle = 3,
    type_tribecastle = 4,
    type_monster = 5,
    type_resourcepoint = 6,
    type_march = 7,
    type_empty = 8,
    type_Relic = 9,
    type_MagicNet = 10,
}

public enum PopOperationType
{
    InlayGem = 0,
    OutlayGem = 1,
    MergeGem = 2,
    MergeMaterial = 3,
    MergeTreasureMap = 4,
    MergeFragmentTreasureMap = 5,
}

public enum ProgressBarStatus
{
    /// <summary>
    /// None is -1 and 0 has no member, so default(ProgressBarStatus) is an unnamed 0 rather than
    /// None; None must be assigned explicitly.
    /// </summary>
    None = -1,
    SpeedUp = 1,
    AllianceHelp = 2,
    Busy = 3,
    Free = 4,
}

public enum PushMessageType
{
    /// <summary>
    /// Values are banded by hundreds, value / 100 giving 1 to 7: Attack 202 / 100 = 2, the same
    /// band as Zhencha 201 and Magic 203; 108 is skipped.
    /// </summary>
    BuildComplete = 101,
    TroopComplete = 102,
    TrapComplete = 103,
    TechComplete = 104,
    FollowSystem = 105,
    ResourceProduct = 106,
    LandLock = 107,
    ShengWuFuxiu = 109,
    Zhencha = 201,
    Attack = 202,
    Magic = 203,
    Gather = 301,
    Move = 401,
    Energy = 501,
    Reverse1 = 502,
    Reverse2 = 503,
    Reverse3 = 504,
    Reverse4 = 505,
    AllianceWar = 601,
    TuanGou = 602,
    PersonalMail = 701,
    AllianceMail = 702,
}

public enum RaceType
{
    /// <summary>
    /// none is 0 and thus default(RaceType), so an unset race reads as none rather than any of the
    /// four.
    /// </summary>
    none = 0,
    Tukhante = 1,
    Naromia = 2,
    Cealti = 3,
    // The elf race: land 14 of its castles shows the race page race_info_4, as race pages are
    // race_info_ + the race's number (UIRaceSelect).
    Elf = 4,
}

public enum RankType
{
    None = 0,
    WorldBoss = 1,
}

public enum RefineConditionStatus
{
    /// <summary>
    /// Both equals Refine | Silder numerically (1 | 2 = 3) though there is no Flags attribute, so
    /// (status &amp; Refine) != 0 holds for both Refine and Both.
    /// </summary>
    None = 0,
    Refine = 1,
    Silder = 2,
    Both = 3,
}

public enum Res_Type
{
    /// <summary>
    /// 1 to 10 run without a gap, 11 to 14000 are unnamed, and the last three sit at 14001 to
    /// 14003, so the values can't index a small array.
    /// </summary>
    None = 0,
    food = 1,
    wood = 2,
    stone = 3,
    iron = 4,
    sliver = 5,
    gold = 6,
    magic = 7,
    OutputGold = 8,
    OutputPopulation = 9,
    Culture = 10,
    A_contract = 14001,
    A_draft = 14002,
    A_spice = 14003,
}

public enum ResourceType : uint
{
    ResourceAlliance = 0u,
    ResourceCity = 1u,
}

public enum RewardItemType
{
    UserAttr = 1,
    CityAttr = 2,
    Item = 3,
    Word = 4,
}

public enum RoleConfigType
{
    Music = 0,
    Sound = 1,
    OpenCommend = 2,
    AutoTranslate = 3,
    AutoFollow = 4,
    UploadLog = 5,
    CastleName = 6,
}

public enum RulePopType
{
    AllianceDonate = 0,
    AllianceWeekRank = 1,
}

public enum Scene_Type
{
    Yun = 0,
    Scene_City = 1,
    Scene_KingDom = 2,
    Scene_Alliance = 3,
}

public enum ServerType
{
    LoginServer = 0,
    GateServer = 1,
}

public enum ShipTradeType
{
    ProductProcess = 0,
    ResTax = 1,
    ItemTax = 2,
}

public enum SignActivityState
{
    /// <summary>
    /// Null (0) and None (1) are different members; default(SignActivityState) is Null, so a test
    /// against None misses an unset value.
    /// </summary>
    Null = 0,
    None = 1,
    Sign = 2,
    SevenDay = 3,
}

public enum SpeedUIDataType
{
    OnlyUse = 0,
    WithBarInfo = 1,
}

public enum SubMailTypeLe
{
    /// <summary>
    /// Its only member is 0, so every default value of this type already equals league_private.
    /// </summary>
    league_private = 0,
}

public enum SubMailTypePrivate
{
    privatetype = 1,
}

public enum SubMailType_Fight
{
    spy_city = 1,
    spy_army = 2,
    spy_rank_out = 3,
    spy_null = 4,
    unspy_item = 5,
    be_spyed = 6,
    Attack_Army_Victory = 7,
    Attack_Army_Fail = 8,
    Attack_Barbrain_Victory = 9,
    Attack_Barbrain_Fail = 10,
    Attack_City_Victory = 11,
    Attack_City_Fail = 12,
    Attack_League_Victory = 13,
    Attack_League_Fail = 14,
    Defence_City_Victory = 15,
    Defence_City_Fail = 16,
    Defence_Army_Victory = 17,
    Defence_Army_Fail = 18,
    Defence_League_Victory = 19,
    Defence_League_Fail = 20,
    Mass_Barbrain_Victory = 21,
    Mass_Barbrain_Fail = 22,
    Mass_City_Victory = 23,
    Mass_City_Fail = 24,
    Mass_League_Victory = 25,
    Mass_League_Fail = 26,
    fight_alldire = 27,
    attack_zone_win = 28,
    attack_zone_lose = 29,
    mass_zone_win = 30,
    mass_zone_lose = 31,
    defend_zone_win = 32,
    defend_zone_lose = 33,
}

public enum SubMailType_Gather
{
    /// <summary>
    /// gather_food to gather_gold share Res_Type's numbers for food to gold, so a cast lines them
    /// up: gather_iron (4) becomes Res_Type.iron (4).
    /// </summary>
    gather_food = 1,
    gather_wood = 2,
    gather_stone = 3,
    gather_iron = 4,
    gather_sliver = 5,
    gather_gold = 6,
}

public enum SubMailType_League
{
    /// <summary>
    /// league_Donate_food to league_Donate_gold are Res_Type food to gold plus 9 (iron: 4 + 9 =
    /// 13), and 21 is skipped before league_groupshop_success.
    /// </summary>
    league_join = 1,
    league_quit = 2,
    league_dissolve = 3,
    league_declare_war = 4,
    league_declared_war = 5,
    league_War_Win = 6,
    league_make_peace = 7,
    league_Quited_Other = 8,
    league_Quited_Me = 9,
    league_Donate_food = 10,
    league_Donate_wood = 11,
    league_Donate_stone = 12,
    league_Donate_iron = 13,
    league_Donate_sliver = 14,
    league_Donate_gold = 15,
    league_Donate_spice = 16,
    league_Donate_script = 17,
    league_Donate_reel = 18,
    league_Donate_army = 19,
    league_Donate_fail = 20,
    league_groupshop_success = 22,
    league_groupshop_fail = 23,
    league_donate_kingdom = 24,
}

public enum SubMailType_Monster
{
    attack_monster = 1,
    monster_dead = 2,
}

public enum SubMailType_Trans
{
    trans_suc = 1,
    receive_suc = 2,
    trans_fail = 3,
}

public enum SubMailType_activity
{
    activity_common = 1,
    activity_time = 2,
    monster_Top = 3,
    monster_Bottom = 4,
    monster_Other = 5,
}

public enum SystemMailNoticeType
{
    SystemNotice = 1,
    PrivateNotice = 2,
    RefusedByAlliance = 3,
    FirstTip = 4,
    order_reward = 5,
    Tarot_Reward = 6,
    Relic_Email = 7,
    Donate_Rank_Notify = 8,
    Get_Relic_Notify = 9,
    Get_Release_Hero_Notify = 10,
    Hero_Be_Rescued_Notify = 11,
    MagicHYJLEffectNtf = 12,
    MagicBSJLEffectNtf = 13,
}

public enum TaskType
{
    DailyTask = 1,
    AllianceTask = 2,
    VipTask = 3,
}

public enum TimeBarMode
{
    None = 0,
    Speed = 1,
    Help = 2,
    Free = 3,
    Check = 4,
    Finish = 5,
    Levelup = 6,
    Goto = 7,
    UnBusy = 8,
    Buff = 10,
    Magic = 11,
}

public enum TimeQueueType
{
    /// <summary>
    /// Declared out of numeric order; the numbers taken are 0, 11 to 25, 31, 33, 41 to 43, 51, 53
    /// and 55 to 61, and a repeated number would compile as a silent alias.
    /// </summary>
    None = 0,
    Building = 21,
    Delete_Build = 55,
    Develop = 22,
    Population = 33,
    Troop = 23,
    Trap = 24,
    UnlockLand = 31,
    Follow_System = 59,
    Recover_Popu = 41,
    Recover_Troop = 42,
    Recover_Trap = 43,
    March = 11,
    MagicPower = 12,
    HeroEnergy = 13,
    Equip = 25,
    Daily_Task_Speed_Up = 56,
    League_Task_Speed_Up = 57,
    Vip_Task_Speed_Up = 58,
    MagicBox = 14,
    MagicWorkshopMaterial = 20,
    DragonGold = 15,
    DragonMagic = 16,
    CanJoinAlliance = 17,
    CanBuyAllianceGroup = 18,
    Relic = 19,
    Change_Race = 51,
    Recruit_Army = 53,
    Vip_Exp = 60,
    AllianceHeroHelp = 61,
}

public enum TipDirection
{
    Rt2Lb = 0,
    Lt2Rb = 1,
    Rb2Lt = 2,
    Lb2Rt = 3,
    Bottom2Top = 4,
    Top2Bottom = 5,
    Left2Right = 6,
    Right2Left = 7,
}

public enum TreatType
{
    Army = 1,
    Trap = 2,
}

public enum UIItemMain_ItemType
{
    Func_Item = 1,
    Resource_Item = 2,
    Speed_Item = 3,
    War_Item = 4,
    Box_Item = 5,
}

public enum UpdateResult
{
    /// <summary>
    /// Nomar is -1 while Success is 0, so default(UpdateResult) is Success and an unset result
    /// reads as a success unless set to Nomar.
    /// </summary>
    Nomar = -1,
    Success = 0,
    Failed = 1,
    NewRes = 2,
    NoNewRes = 3,
    NotAvalibaleSpace = 4,
    TimeOut = 5,
}

public enum UserGameDataAtt
{
    Gold = 0,
    UserName = 1,
    VipLv = 2,
    VipPoint = 3,
    VipTime = 4,
    IsLeader = 5,
    LeftFind = 6,
    LeagueRank = 7,
    LeagueId = 8,
    ClientAction = 9,
    FirstPay = 10,
}

public enum UserLeagueAtt
{
    /// <summary>
    /// Values run 0 to 15 without a gap and differ from LEAGUE_ATTR_TYPE's, so casting between them
    /// changes meaning: LeagueLevel is 2, which LEAGUE_ATTR_TYPE leaves unnamed.
    /// </summary>
    Language = 0,
    LeagueGold = 1,
    LeagueLevel = 2,
    leagueContract = 3,
    LeagueMebCount = 4,
    MaxMemeber = 5,
    LeagueTag = 6,
    LeagueName = 7,
    LeagueCastle_State = 8,
    Max_leaguePeople = 9,
    League_City_Power = 10,
    League_Army_Count = 11,
    League_Army_Power = 12,
    LeagueWar_Count = 13,
    AllianceLeagueGift = 14,
    AllianceHelpNum = 15,
}

public enum WalkRoadColorType
{
    Self = 0,
    Ally = 1,
    BeAttacked = 2,
    Other = 3,
}

public enum WordPopType : uint
{
    Gather = 0u,
    AttackMonster = 1u,
    AttackBarbare = 2u,
    Zhixu = 3u,
    Fengyin = 4u,
    Shengdi = 5u,
}

public enum armyType
{
    NearSoldier = 1,
    FarBow = 2,
    NearKnight = 3,
    FarSiege = 4,
    Trap = 5,
}

public enum buildState
{
    normal = 0,
    creating = 1,
    updating = 2,
    destroy = 3,
    locked = 4,
}

internal enum eActivitesState
{
    /// <summary>
    /// Internal, so only code in this assembly can name it; end is 0 and the default.
    /// </summary>
    end = 0,
    countdown = 1,
    doing = 2,
}

internal enum eActivitesType
{
    limitActivit = 1,
    worldBoss = 2,
    cdKey = 3,
}

public enum eDramaStep
{
    /// <summary>
    /// Steps 8 to 11 have no member, so adding 1 to Step7 gives an unnamed 8 rather than Step12.
    /// </summary>
    None = 0,
    Step1 = 1,
    Step2 = 2,
    Step3 = 3,
    Step4 = 4,
    Step5 = 5,
    Step6 = 6,
    Step7 = 7,
    Step12 = 12,
    Step13 = 13,
    Step14 = 14,
    Step15 = 15,
    Step16 = 16,
    Step17 = 17,
    Step18 = 18,
    Step19 = 19,
}

public enum landState
{
    locked = 1,
    unlocking = 2,
    wait = 3,
    normal = 4,
}

public enum lodingState
{
    /// <summary>
    /// Values run 0 to 9 without a gap; Loading is 0 and the default, AllDone the largest.
    /// </summary>
    Loading = 0,
    ConnectServier = 1,
    UILoadDone = 2,
    UI_SceneTagLoadDone = 3,
    ConfigLoadDone = 4,
    CityLoadDone = 5,
    KingdomLoadDone = 6,
    WorldLoadDone = 7,
    DataLoadDone = 8,
    AllDone = 9,
}

/// <summary>
/// The values run contiguously from 0 to 50, so a new march type should take 51. 47 to 50 are
/// this client's own numbers for the kinds S2C/UIMsgCastle name that the list lacked.
/// </summary>
public enum march_Type
{
    /// <summary>
    /// no_station is 0, so default(march_Type) is no_station.
    /// </summary>
    no_station = 0,
    resource_go = 1,
    resource_back = 2,
    resource_stay = 3,
    station_go = 4,
    station_back = 5,
    station_stay = 6,
    attack_go = 7,
    attack_back = 8,
    trade_go = 9,
    trade_back = 10,
    mass_prepare = 11,
    mass_go = 12,
    mass_back = 13,
    march_massing_go = 14,
    march_massing_stay = 15,
    hero_go = 16,
    hero_back = 17,
    tribeCastle_go = 18,
    tribeCastle_back = 19,
    transport_res_go = 20,
    transport_res_back = 21,
    transport_army_go = 22,
    transport_army_back = 23,
    hire_tribe_back = 24,
    spy_go = 25,
    spy_back = 26,
    league_army_go = 27,
    league_army_hire = 28,
    league_donation_go = 29,
    league_donation_back = 30,
    aid_army_go = 31,
    aid_army_stay = 32,
    aid_army_back = 33,
    attack_league_go = 34,
    attack_league_back = 35,
    excavate_relic_go = 36,
    excavate_relic_stay = 37,
    excavate_relic_back = 38,
    hero_release_back = 39,
    zone_attack_go = 40,
    zone_attack_back = 41,
    zone_army_go = 42,
    zone_army_back = 43,
    tribeAttackCastle_go = 44,
    tribeAttackCastle_back = 45,
    sys_help_res_go = 46,
    league_pallcity = 47,
    pallcity = 48,
    clean_up = 49,
    aid_recon = 50,
}
