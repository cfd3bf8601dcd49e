/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2000 to 2099,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventID
{
    /// <summary>
    /// AddArry is EID_UpdateProgressBar, the same id as EventId.Event_Update_ProgressBar. EventID
    /// and EventId differ only in letter case, and C# treats them as two classes, so code must name
    /// the one it means.
    /// </summary>
    public const int AddArry = ECoreEventType.EID_UpdateProgressBar;
    public const int AddCollect = ECoreEventType.EID_AddSuccess;
    /// <summary>
    /// Literal ids in this class run from 2002 to 2079 with gaps, and each is used once; a new
    /// literal must also stay under 2100, where EventConstant's band begins.
    /// </summary>
    public const int ArmyReturn = 2002;
    public const int CheckName_City_Name = ECoreEventType.EID_CheckCreatCityName;
    public const int CheckName_League_Name = ECoreEventType.EID_CheckCreatLeaName;
    public const int CheckName_League_Tag = ECoreEventType.EID_CheckCreatLeaTag;
    /// <summary>
    /// CityAddition_SetUp and EventConstant.UpCityBuffNumEvt both hold EID_UpCityBuffNum, so a
    /// dispatch under either name reaches the listeners of both.
    /// </summary>
    public const int CityAddition_SetUp = ECoreEventType.EID_UpCityBuffNum;
    /// <summary>
    /// This id is cast from GameMsg rather than taken from ECoreEventType, so its number is
    /// whatever that enum member holds, and it lies outside the 2000 band.
    /// </summary>
    public const int CityBuff_SetUpState = (int)GameMsg.OnGetMagicBuffList;
    public const int CONFIG_PARA_COMPLETED = ECoreEventType.EID_ConfigFileLoadDone;
    public const int Do_Cancel_Btn = 2008;
    public const int EFFECT_VIP_ATTR_CHANGE = 2009;
    public const int EnchantDataToUI = 2010;
    /// <summary>
    /// Holds EID_Set_Main_Btn_Num_State, as EventConstant.Set_Main_Btn_Num_State_Event and
    /// EventId.RedPotNumChanged do.
    /// </summary>
    public const int EVENT_BTN_ALLIANCE_BTN = ECoreEventType.EID_Set_Main_Btn_Num_State;
    public const int EVENT_FIRST_COMING_KINGDOM = 2012;
    public const int EVENT_FIRST_COMING_KINGDOM_EX = ECoreEventType.EID_KingdomSceneAllReady;
    public const int EVENT_REFRESH_MARCH_INFO = 2014;
    /// <summary>
    /// Defined from EventConstant.SetBuffViewNum (2113), so this id lies in EventConstant's band,
    /// not this class's.
    /// </summary>
    public const int EVENT_UI_CITYBUFFCHANGED = EventConstant.SetBuffViewNum;
    public const int EVENT_UI_MAGIC_VALUE_UPDATE = 2016;
    public const int EVENT_UI_PLAYERATT_UPDATE = 2017;
    /// <summary>
    /// EID_UpdatePopuBar is also EventId.Event_Castle_Info_Bar_Change, so the two names are one
    /// event.
    /// </summary>
    public const int EVENT_UI_PROGRESS_BAR = ECoreEventType.EID_UpdatePopuBar;
    public const int EVENT_UI_TECHATTRIBUTE = ECoreEventType.EID_SetCityAddition;
    public const int EVENT_UIALLIANCE_STATE_UPDATE = 2020;
    public const int EVENT_UIALLIANCE_UPDATE = 2021;
    public const int EVENT_UN_UPDATE_ZONEBUY_TIMES = 2022;
    /// <summary>
    /// EVENT_UN_UPDATEPOWER and UpdateUserInfo below both hold EID_MainMenuRefresh, so either name
    /// raises the same event.
    /// </summary>
    public const int EVENT_UN_UPDATEPOWER = ECoreEventType.EID_MainMenuRefresh;
    public const int EVENT_UPDATE_KINGINFO = 2024;
    public const int EventBuildCard = ECoreEventType.EID_SelectCard;
    public const int EventBuildCardResearch = ECoreEventType.EID_ShowUpgradeEffect;
    public const int EventDispatchEffect_Ready = ECoreEventType.EID_Show_Effect_Ready;
    public const int EventKingDark_Card_Update_Count = ECoreEventType.EID_Update_Card_count_E;
    public const int EventKingDark_Remove_AlReady_Card = ECoreEventType.EID_Delete_AlReady_Card;
    public const int EventkingdomUpdateMagic_InfoItem = 2026;
    public const int EventMagic_ExpChanghge = ECoreEventType.EID_Update_Magic_Exp;
    public const int EventReady_Success = ECoreEventType.EID_SendReady_Success;
    public const int HandleProgressbar = 2027;
    /// <summary>
    /// Same number as EventConstant.Show_MainUI_FX, which is EID_ShowMainUIFX.
    /// </summary>
    public const int INot_AddToDisQueue = ECoreEventType.EID_ShowMainUIFX;
    public const int IsSend_Skill_onlyCard_Plus = 2029;
    public const int KINGDOM_CHANGESTATE = ECoreEventType.EID_Show_Other_Kingdom_Mask;
    /// <summary>
    /// KINGDOM_INIT_FINISH is the literal 2031. It is distinct from EVENT_FIRST_COMING_KINGDOM_EX,
    /// which holds EID_KingdomSceneAllReady.
    /// </summary>
    public const int KINGDOM_INIT_FINISH = 2031;
    public const int MONSTER_MZU_DETIAL_RESP = ECoreEventType.EID_Update_Res_Num;
    public const int MOVE_CASTLE_CONFIRM = 2033;
    public const int MOVE_CASTLE_FURNI = ECoreEventType.EID_Set_Player_Build_Pos_Event;
    public const int On_allowFirend_Altion = 2035;
    public const int On_Updata_ResearchInfo = ECoreEventType.EID_UpdateTechPanel;
    public const int On_Updata_ResearchView = ECoreEventType.EID_SetTechPanel;
    public const int OnMarchGo = 2038;
    public const int OnSendReqGuide = ECoreEventType.EID_OnSetCastleDefaultID;
    public const int OpenGuideSelectUI = ECoreEventType.EID_Guide_Drama_Refresh_Kind_Map_Info;
    public const int PLAYER_LEVEL_UP = ECoreEventType.EID_UserLevelChanged;
    public const int ReceiveEnemyCityInfo = 2042;
    public const int ReceiveEnemyCityInfo_Immig = 2043;
    public const int ReceiveServerRespNtf = ECoreEventType.EID_ServerRespNtf;
    public const int REFRESH_FRIEND = 2044;
    public const int REG_NEW_MARCH_FRESH = 2045;
    public const int RemoveCollect = ECoreEventType.EID_DeleteSuccess;
    public const int RemoveMarchProgressBar = 2047;
    public const int RemoveProgressBar = ECoreEventType.EID_OnBarFinished;
    public const int RepCity_Attribute = ECoreEventType.EID_SetDetailPanInfo;
    public const int Rest_Battle_RewardSelect = 2050;
    public const int ReturnFormServer = 2051;
    public const int SHOW_NEW_MAIL_WARNING = 2052;
    public const int SingleTimeQueue = ECoreEventType.EID_OnGetTimeOutResp;
    public const int START_GUIDE_ARROW = ECoreEventType.EID_REAL_START_GUIDE_DRAMA;
    public const int SwitchCity = ECoreEventType.EID_UpdateCastle;
    public const int TribeCastleID = 2055;
    public const int UI_BUILD_SHOW_PROGRESS = 2056;
    /// <summary>
    /// Holds EID_PressMainBtmBtn, as EventConstant.PressBottomBtn does, so both names are one
    /// event.
    /// </summary>
    public const int UIComponent_OpenMenu = ECoreEventType.EID_PressMainBtmBtn;
    public const int UIMgr_OnUIClosing = ECoreEventType.EID_OnUiClosed;
    public const int UNION_ATTRIBUTE = ECoreEventType.EID_Up_Alliance_Attribute;
    public const int UNION_BARRACK_ARMS_INFO = 2058;
    public const int UNION_BARRACK_INFO = 2059;
    /// <summary>
    /// Defined from EventConstant.OnLineNtfEvt, so this is event 2106 from EventConstant's band.
    /// </summary>
    public const int UPDATE_FRIEND = EventConstant.OnLineNtfEvt;
    public const int Update_FriendList_View = ECoreEventType.EID_Delete_PrivateMember_Update;
    public const int UPDATE_HeroPoint = ECoreEventType.EID_Update_InfoSpeedUIBar;
    public const int update_land_color = 2063;
    public const int UPDATE_MAGICPLAY_SELECT = 2064;
    public const int UpdateBuildUpInfo = ECoreEventType.EID_ImmediateBuild;
    public const int UpdateCityInfo = 2066;
    public const int UpdateCollect = ECoreEventType.EID_RequestCollSuccess;
    public const int UpdateCureArmyList = ECoreEventType.EID_SetTreatArmyPan;
    public const int UpdateLandUnLock = ECoreEventType.EID_ImmediateUnlock;
    public const int UpdateMailCityBattle = 2070;
    public const int UpdateMarchbar = 2071;
    public const int UpdateMarchInfoInManger = 2072;
    public const int UpdatePlayerInfo = 2073;
    public const int UpdateTrainAddition = 2074;
    public const int UpDateTrainArmyList = ECoreEventType.EID_GetmarchPrepareInfo;
    /// <summary>
    /// A second name for EID_MainMenuRefresh, equal to EVENT_UN_UPDATEPOWER above.
    /// </summary>
    public const int UpdateUserInfo = ECoreEventType.EID_MainMenuRefresh;
    public const int UpHelpState = 2077;
    public const int UpLandLockState = 2078;
    public const int USER_ATTRIBUTE_CHANGED = ECoreEventType.EID_UserGameDataChanged;
    public const int UseSkill_CommonCD = 2079;
    /// <summary>
    /// TribeCastleArg has no written values, so BACK is 0 and GO is 1; adding a member before GO
    /// would change GO's number.
    /// </summary>
    public enum TribeCastleArg
    {
        BACK,
        GO,
    }
}

/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2300 to 2399,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class EventId
{
    /// <summary>
    /// Literal ids in this class run from 2301 to 2320, and each is used once. This first member
    /// carries EID_Alliance_ranking_Event_Init_My_Rank's number, so it is that event.
    /// </summary>
    public const int Alliance_Donate_Res_Item_Urgent = ECoreEventType.EID_Alliance_ranking_Event_Init_My_Rank;
    public const int DOLLAR_SHOW_DESC = 2301;
    public const int EID_ActiveMainMenu = 2302;
    public const int EID_ChangeMap_Link = ECoreEventType.EID_ChangeMap_Link;
    /// <summary>
    /// Same id as EventID.EVENT_UI_PROGRESS_BAR, which is EID_UpdatePopuBar.
    /// </summary>
    public const int Event_Castle_Info_Bar_Change = ECoreEventType.EID_UpdatePopuBar;
    public const int Event_Daily_Task_Getdaliy_Finish = ECoreEventType.EID_Show_Reward_Items;
    /// <summary>
    /// Same id as EventID.AddArry, which is EID_UpdateProgressBar.
    /// </summary>
    public const int Event_Update_ProgressBar = ECoreEventType.EID_UpdateProgressBar;
    public const int GAMEACT_LIST_ITEM_UPDATED = ECoreEventType.EID_OnGameActReardItemUpdate;
    public const int GAMEACT_REDPOINT_NODE_UPDATE = 2303;
    public const int GET_ONE_DOLL_PERFER = ECoreEventType.EID_Get_Daily_Perfer_Info;
    public const int ITEM_INFO_UPDATE = ECoreEventType.EID_ItemInfoUpdate;
    public const int LIMITACTIVITIESONEACTIVIT = 2304;
    /// <summary>
    /// Set to the same GameEvent member as EventConstant.UpdateLimitActivitScoreState, so the two
    /// names are one event.
    /// </summary>
    public const int LIMITACTIVITIESSCOREUSEITEM = GameEvent.RSP_NO_ACTIVITES;
    /// <summary>
    /// MoreMenuClosed is the EID_MoveDownBottomBtn event, the same one as
    /// EventConstant.MoveDownBottomBtn.
    /// </summary>
    public const int MoreMenuClosed = ECoreEventType.EID_MoveDownBottomBtn;
    public const int NOTIFY_FIRST_CHARGE_STATUS = ECoreEventType.EID_Set_First_Charge_Btn;
    public const int NOTIFY_FIRST_GIFT = 2308;
    public const int NOTIFY_MESSAGE_NUM = 2309;
    public const int OnChangeRightTopButtonStatus = 2310;
    public const int OnGameActRedPointChanged = ECoreEventType.EID_GameActTypeRedPointChanged;
    /// <summary>
    /// RecoverNetLogic holds EID_ReConnectSucceed's number, so it fires with that event.
    /// </summary>
    public const int RecoverNetLogic = ECoreEventType.EID_ReConnectSucceed;
    /// <summary>
    /// EID_Set_Main_Btn_Num_State is also EventConstant.Set_Main_Btn_Num_State_Event and
    /// EventID.EVENT_BTN_ALLIANCE_BTN. A payload sent under any of these names must suit the
    /// listeners of all of them.
    /// </summary>
    public const int RedPotNumChanged = ECoreEventType.EID_Set_Main_Btn_Num_State;
    public const int SetMainUI = 2313;
    public const int SEVENGOALRECEIVE = 2314;
    public const int TimeQueueTick = 2315;
    public const int UINotify = ECoreEventType.EID_AddNotify;
    /// <summary>
    /// The three Union_Delete ids are separate numbers, 2316 to 2318, so a listener for one does
    /// not hear the other two.
    /// </summary>
    public const int Union_Delete_Attack_Item = 2316;
    public const int Union_Delete_Defence_Item = 2317;
    public const int Union_Delete_Mass_Item = 2318;
    public const int Union_Update_Page = 2319;
    /// <summary>
    /// 2320 is the highest literal id used in this class's band.
    /// </summary>
    public const int UpDateSystemBar = 2320;
}
