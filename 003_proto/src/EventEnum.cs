/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 2200 to 2299,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// ReqMagicPlay_UI is the page id that UINetMagicMsg opens once the tower info is back.
/// </summary>
public sealed class EventEnum
{
    public const int ALLIANCE_MY_RANK_UPDATE = EEvent.Alliance_On_YellowAudit_Data_Refresh;
    public const int ALLIANCE_RES_AMOUNT_CHANGE = ECoreEventType.EID_Update_ADonate_Item_Page;
    public const int BtnOff_OnOff = 2201;
    public const int BUILDLV_CHANGED = ECoreEventType.EID_UserLevelChanged;
    public const int CASTLE_NAMECHAGED = ECoreEventType.EID_CastleLevelChanged;
    public const int ChangeRelicAction = ECoreEventType.EID_ChangeRelicResponse;
    public const int CityTimeBar_Change = 2202;
    public const int CloseUi = 2203;
    public const int ConnectLogic = ECoreEventType.EID_ReConnectSucceed;
    public const int E_BeAttack = ECoreEventType.EID_SetAlert;
    public const int E_BeAttackCount = EventConstant.UpdateAlArmNum;
    public const int E_CampaignIcon = 2207;
    public const int E_CityMonsterShow = 2208;
    public const int E_CityVersionFinished = 2209;
    public const int E_DevelopCity = ECoreEventType.EID_CityLoadDone;
    public const int E_LoadScene = 2211;
    public const int E_Mail = 2212;
    public const int E_MarchData = 2213;
    public const int E_OpenProgressBar = 2214;
    public const int E_Sort_Land = 2215;
    public const int E_StopCityLoad = EventType.CloseMask;
    public const int Evt_AddMainUINotify = ECoreEventType.EID_AddNotify;
    public const int Evt_AddShowAward = ECoreEventType.EID_Up_Show_Award;
    public const int Evt_AddTipsUINotify = 2217;
    public const int Evt_ChangeGold = ECoreEventType.EID_MainMenuRefresh;
    public const int Evt_ClickBarracksGuide = 2219;
    public const int Evt_CloseUIPage = ECoreEventType.EID_OnUiClosed;
    public const int Evt_KL_ClearLandLight = 2220;
    public const int Evt_OpenMianUI = 2221;
    public const int Evt_SetLoadingPlayStart = ECoreEventType.EID_ChangeLoadingState;
    public const int GET_TROOP_INFO_DONE = 2222;
    public const int MagicPlay_ResetCards = ECoreEventType.EID_ResetCardPosition;
    public const int MagicPrepareFinidhed = ECoreEventType.EID_OnMagicPrepareFinidhed;
    public const int MarchListItemCheck = ECoreEventType.EID_OnClickMarchItemCheck;
    public const int OnMarchRemoveFromWait = 2223;
    public const int OnMarchTimeQueueChange = 2224;
    public const int OpenCityTimelyMuseum = 2225;
    public const int RealsesSkillSuccess = ECoreEventType.EID_ReleaseSkill_Success;
    public const int ReisesSkill_Show = ECoreEventType.EID_ReleaseSkill_fail;
    public const int ReqMagicPlay_UI = (int)EUIPage.UI_MagicPlay;
    public const int Send_Castle_Data = 2226;
    public const int SetCard_CardInfo = ECoreEventType.EID_Show_Card_info;
    public const int SetCD = 2227;
    public const int TAROT_DIRECT = ECoreEventType.EID_Get_Daily_Task_Cipher;
    public const int TASK_BRIEF = ECoreEventType.EID_Update_Daily_Task;
    public const int TASK_TYPEINFO_REFRESH = ECoreEventType.EID_Update_Type_Daily_Task;
    public const int TASKREWARE_REFRESH = ECoreEventType.EID_Show_Reward_Items;
    public const int TIMEBAR_ADD = 2231;
    public const int UIAllianceWarReMoveAttackitem = 2232;
    public const int UIAllianceWarReMoveDefenceitem = 2233;
    public const int UIAllianceWarReMoveMassitem = 2234;
    public const int UpdateItemBuyTimes = 2235;
    public const int VIP_REFRESH = 2236;
}
