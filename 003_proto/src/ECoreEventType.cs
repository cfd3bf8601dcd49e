/// <summary>
/// Holds numeric event ids as public int constants, with no other fields, methods or state. Because
/// each value is const, it is copied into the code that uses it at compile time, so a changed
/// number reaches another assembly only after that assembly is rebuilt. Every value here is
/// distinct. Apart from EID_Protocol at the top and 252 written before 251, they are declared in
/// ascending order, in runs with unused numbers between them. GNeedItem, for one, passes
/// EID_MainMenuRefresh to EventMgr.AddEventListener&lt;int&gt; and receives an int payload with it.
/// </summary>
public sealed class ECoreEventType
{
	/// <summary>
	/// Declared first but numbered far above the main runs; only EID_UI_UiCityViewItem and
	/// EID_UI_SendSingleHelp (100001, 100002), EID_ServerRespNtf (200001) and EID_TEST (999999) are
	/// larger. A new id must not reuse any value in this class: two constants with the same number
	/// reach a listener as the same int and cannot be told apart.
	/// </summary>
	public const int EID_Protocol = 100000;
	/// <summary>
	/// The lowest run covers 0 to 10 without a gap; 11 to 13 are unused before EID_UpdateResCall at
	/// 14, and 15 to 19 before EID_UserAccountInvalid at 20.
	/// </summary>
	public const int EID_GameMgrInit = 0;
	public const int EID_ConfigMgrInit = 1;
	public const int EID_UIMgrInit = 2;
	public const int EID_ChangeLoadingState = 3;
	/// <summary>
	/// GNeedItem listens on this id with an int payload and acts only when the payload equals
	/// (int)EventOwnerEnum.RESOURCE, rereading the owned amount of its resource; any other payload
	/// raised with id 4 leaves that row untouched.
	/// </summary>
	public const int EID_MainMenuRefresh = 4;
	public const int EID_SDKLoginStatusChanged = 5;
	public const int EID_LoginStatusChanged = 6;
	public const int EID_AddNotify = 7;
	public const int EID_UpdateFileFinish = 8;
	public const int EID_CopyFileFinish = 9;
	public const int EID_UpdateRes = 10;
	public const int EID_UpdateResCall = 14;
	public const int EID_UserAccountInvalid = 20;
	/// <summary>
	/// 21 and 22 are unused, so 23 and 24 follow 20 as the last ids below 100.
	/// </summary>
	public const int EID_NetDisConnected = 23;
	public const int EID_ReConnectSucceed = 24;
	/// <summary>
	/// The next run starts at 102, leaving 25 to 101 free; 103 is also unused before
	/// EID_RefreshLeagueInfo.
	/// </summary>
	public const int EID_GetTrainingData = 102;
	public const int EID_RefreshLeagueInfo = 104;
	public const int EID_RefreshJoinLeague = 105;
	public const int EID_ShowItemUseResponse = 106;
	public const int EID_CheckCreatLeaName = 107;
	public const int EID_CheckCreatLeaTag = 108;
	public const int EID_CheckCreatCityName = 109;
	/// <summary>
	/// Ids 200 to 257 form one run with unused values at 201, 203, 205, 214, 218, 244 and 254.
	/// </summary>
	public const int EID_TrainBarFinish = 200;
	public const int EID_FinishedTimeBar = 202;
	public const int EID_GetmarchPrepareInfo = 204;
	public const int EID_UpdatePopuBar = 206;
	public const int EID_SetAlert = 207;
	public const int EID_SetAlert2 = 208;
	public const int EID_UpdateCastle = 209;
	public const int EID_UpdateCastleMagic = 210;
	public const int EID_RefreshOverview = 211;
	public const int EID_OnBarFinished = 212;
	public const int EID_SetAllianceHelp = 213;
	public const int EID_BtnAlliHelpCount = 215;
	public const int EID_RefreshProBarHelp = 216;
	public const int EID_InitMainTimeBar = 217;
	public const int EID_InitMagicView = 219;
	public const int EID_UnlockLandFinished = 220;
	public const int EID_ImmediateBuild = 221;
	public const int EID_ImmediateUnlock = 222;
	public const int EID_AllianHelpItemUpdate = 223;
	public const int EID_MarchListDelete = 224;
	public const int EID_MarchListAdd = 225;
	public const int EID_UpdateTroopListBtn = 226;
	public const int EID_CloseSpeedUp = 227;
	public const int EID_SetBuffList = 228;
	public const int EID_SetBuffNum = 229;
	public const int EID_SetBuffNumEnable = 230;
	public const int EID_UpdateMagicBuff = 231;
	public const int EID_SetTechPanel = 232;
	public const int EID_UpdateTechPanel = 233;
	public const int EID_RefreshSpeedUIBar = 234;
	public const int EID_RefreshTechBar = 235;
	public const int EID_RefreshTrainBar = 236;
	public const int EID_SetTreatArmyPan = 237;
	public const int EID_TreatArmyBarFin = 238;
	public const int EID_SetDetailPanInfo = 239;
	public const int EID_ShowMainUIFX = 240;
	public const int EID_RefreshRankNameEdit = 241;
	public const int EID_SetPlayerPanUserData = 242;
	public const int EID_SetPlayerPanCityData = 243;
	public const int EID_SetPlayerPanAttiInfo = 245;
	public const int EID_OpenCloudMotion = 246;
	public const int EID_SetCityAddition = 247;
	public const int EID_PressMainBtmBtn = 248;
	public const int EID_LeagueMemListPop = 249;
	public const int EID_LeagueMemCityPop = 250;
	/// <summary>
	/// 252 is written before 251 here. Declaration order has no effect on the values, so finding
	/// the next free number by reading down the list is unreliable; compare the numbers themselves.
	/// </summary>
	public const int EID_LeagueMemCityPop2 = 252;
	public const int EID_RefreshKingdomDisMark = 251;
	public const int EID_RefreshRedPotAlliace = 253;
	public const int EID_AddTimeBarEx = 255;
	public const int EID_DeleteTimeBarEx = 256;
	public const int EID_UpCityBuffNum = 257;
	/// <summary>
	/// Ids 301 to 470 form the largest run, with 300 itself unused; unused values inside it include
	/// 308, 311, 312, 319, 329, 330, 332, 350, 364 and 368.
	/// </summary>
	public const int EID_OpenAddPanel = 301;
	public const int EID_DeleteInvitorItem = 302;
	public const int EID_Set_Member_Panel = 303;
	public const int EID_Delete_Member_Update = 304;
	public const int EID_AddSuccess = 305;
	public const int EID_RequestCollSuccess = 306;
	public const int EID_DeleteSuccess = 307;
	public const int EID_RefreshKingdomPanel = 309;
	public const int EID_AddChoiced_Item = 310;
	public const int EID_Readed_email_byid = 313;
	public const int EID_Update_Res_Num = 314;
	public const int EID_ShowDisMark = 315;
	public const int EID_UpGradeCard = 316;
	public const int EID_SelectCard = 317;
	public const int EID_SendReady_Success = 318;
	public const int EID_Strength_Devour_Success = 320;
	public const int EID_UpdateShow = 321;
	public const int EID_ReleaseSkill_Success = 322;
	public const int EID_ChangeMap_Link = 323;
	public const int EID_Set_Main_Btn_Num_State = 324;
	public const int EID_Delete_email_byid = 325;
	public const int EID_OpenThumbnail_Event = 326;
	public const int EID_ReleaseSkill_fail = 327;
	public const int EID_InitMagic_LvUp = 328;
	public const int EID_ResetCardPosition = 331;
	public const int EID_ShowUpgradeEffect = 333;
	public const int EID_UpdateEmailItem = 334;
	public const int EID_SendReceiveEmailUser = 335;
	public const int EID_RefreshMainOther = 336;
	public const int EID_Collect_email_byid = 337;
	public const int EID_DeCollect_email_byid = 338;
	public const int EID_Show_Effect_Ready = 339;
	public const int EID_OnMagicPrepareFinidhed = 340;
	public const int EID_Reflash_MailPanel = 341;
	public const int EID_DeleteChoiced_Item = 342;
	public const int EID_GetReceiverid = 343;
	public const int EID_Send_Help_Success = 344;
	public const int EID_Update_Magic_Exp = 345;
	public const int EID_Delete_AlReady_Card = 346;
	public const int EID_Show_Card_info = 347;
	public const int EID_Refresh_Task = 348;
	public const int EID_Update_Page = 349;
	public const int EID_Update_Card_count_E = 351;
	public const int EID_ChangButtomDepth = 352;
	public const int EID_Release_10029_Success = 353;
	public const int EID_OnAdd_Reward = 354;
	public const int EID_Open_Tech_item = 355;
	public const int EID_Enter_Game_Show = 356;
	public const int EID_Update_Task_Id = 357;
	public const int EID_Update_Popup_Position = 358;
	public const int EID_Update_InfoSpeedUIBar = 359;
	public const int EID_OpenCloudMask = 360;
	public const int EID_ChangMap_Event = 361;
	public const int EID_Chat_Messgaer = 362;
	public const int EID_Chat_Result = 363;
	public const int EID_Update_ADonate_Item_Page = 365;
	public const int EID_Update_Allince_City_Info = 366;
	public const int EID_Change_Top_State = 367;
	public const int EID_Update_Alliance_strengthPOP = 369;
	public const int EID_Update_Alliance_Technology_LevelUp = 370;
	public const int EID_Update_Alliance_Technology_Status = 371;
	public const int EID_Upodate_Alliance_Technology_System = 372;
	public const int EID_Update_Alliance_Technology = 373;
	public const int EID_Update_Task_Guide_MianMenu = 374;
	public const int EID_TouchPanel_Show_Guide = 375;
	public const int EID_Show_Reward_Items = 376;
	public const int EID_Alliance_pop_Donate_Init_Tab2 = 377;
	public const int EID_Alliance_Hostile_Init_Mid1_Panel = 378;
	public const int EID_Alliance_ranking_Event_Init_My_Rank = 379;
	public const int EID_Alliance_Technology_Event_Init_My_Rank = 380;
	public const int EID_Alliance_war_Delete_Mass_Item = 381;
	public const int EID_Alliance_war_Delete_Attack_Item = 382;
	public const int EID_Alliance_war_Delete_Defence_Item = 383;
	public const int EID_Alliance_war_Update_Page = 384;
	public const int EID_Alliance_Hostile_Update_State0_Request = 385;
	public const int EID_Alliance_Hostile_Update_State0_ResPonse = 386;
	public const int EID_AllianceMain_Set_Main_Btn_Num = 387;
	public const int EID_AllianceMain_OnSetAidPopup = 388;
	public const int EID_AllianceMain_Event_Update_Flag = 389;
	public const int EID_AllianceCity_Event_Update_Flag = 390;
	public const int EID_MagicPaly_Close = 391;
	public const int EID_Alliance_Donate_Event_Init_My_Rank = 392;
	public const int EID_OnSet_Magic_Debuff_Effect = 393;
	public const int EID_Event_CorEvent_CloseMask = 394;
	public const int EID_Alliance_ACC_Order_Open_Pop = 395;
	public const int EID_MoveDownBottomBtn = 396;
	public const int EID_AllianceHelp_Update_Num = 397;
	public const int EID_AllianceMain_OnSetAidPopup2 = 398;
	public const int EID_Magic_Treasure_Update_Box = 399;
	public const int EID_Chat_Switch = 400;
	public const int EID_Chat_MyMesg = 401;
	public const int EID_Chat_Remove_Mesg = 402;
	public const int EID_Alliance_Create_Arms = 403;
	public const int EID_Alliance_Create_Arms_Over = 404;
	public const int EID_Alliance_Update_Donate = 405;
	public const int EID_Battle_Join_Mass = 406;
	public const int EID_Battle_Mass_User_Item = 407;
	public const int EID_Update_Daily_Task = 408;
	public const int EID_Update_Type_Daily_Task = 409;
	public const int EID_Update_Task_Fulfill_Time = 410;
	public const int EID_Get_Daily_Task_Reward = 411;
	public const int EID_Up_Alliance_Attribute = 412;
	public const int EID_Close_Resource_List = 413;
	public const int EID_Get_Daily_Task_Cipher = 414;
	public const int EID_Up_System_Target = 415;
	public const int EID_Up_System_Research = 416;
	public const int EID_Up_System_Reform = 417;
	/// <summary>
	/// 418 is unused; the upper part of this run also skips 424, 426, 438, 443 and 449.
	/// </summary>
	public const int EID_Unlock_Job = 419;
	public const int EID_Set_Hero_Job = 420;
	public const int EID_Swich_UI = 421;
	public const int EID_UpdateCultureBar = 422;
	public const int EID_Operation_Equip = 423;
	public const int EID_Up_Relics_Worship = 425;
	public const int EID_Up_Show_Award = 427;
	public const int EID_Up_Job_Attri = 428;
	public const int EID_Up_Equip_State = 429;
	public const int EID_Refresh_UI = 430;
	public const int EID_Update_SevenDay_State = 431;
	public const int EID_Up_Limit_Activit_State = 432;
	public const int EID_Update_SevenDay_Task_State = 433;
	public const int EID_Delete_Activit = 434;
	public const int EID_Up_Magic_Point_Goods = 435;
	public const int EID_User_Node_Circle = 436;
	public const int EID_Up_Node_Shop = 437;
	public const int EID_NotifyDeCompositeResult = 439;
	public const int EID_NotifyUpdateGemResult = 440;
	public const int EID_LiveNessChanged = 441;
	public const int EID_LiveNessGiftChanged = 442;
	public const int EID_CityLandStateChanged = 444;
	public const int EID_OnGetExpeditionData = 445;
	public const int EID_BeAttacked = 446;
	public const int EID_Updata_City_Race = 447;
	public const int EID_SHOW_INTRODUCE = 448;
	public const int EID_REAL_START_GUIDE_DRAMA = 450;
	public const int EID_Set_Player_Build_Pos_Event = 451;
	public const int EID_Moved_Set_Button_State = 452;
	public const int EID_Get_email_Gift_byid = 453;
	public const int EID_Email_Get_Reward_Success = 454;
	public const int EID_EquipItemChanged = 455;
	public const int EID_ItemInfoUpdate = 456;
	/// <summary>
	/// The chat-list events ChatSytemData raises sit in the gap from 457 to 461.
	/// </summary>
	public const int EID_Chat_Data = 457;
	public const int EID_Send_Chat = 458;
	public const int EID_Clear_Chat = 459;
	public const int EID_Single_Chat = 460;
	public const int EID_Can_Not_Send = 461;
	/// <summary>
	/// 462 and 463 are unused, so this id follows the chat group ending at 461 with a gap of two.
	/// </summary>
	public const int EID_EquipUpdate = 464;
	public const int EID_UserGameDataChanged = 465;
	public const int EID_MoveMapComplete = 466;
	public const int EID_UserLeagueDataChanged = 467;
	public const int EID_UserLeagueLanguaSel = 468;
	public const int EID_DataChanged = 469;
	public const int EID_OnCloseWeb = 470;
	/// <summary>
	/// A jump from 470 to 504 leaves 471 to 503 unused; the run from 504 to 517 skips only 505.
	/// </summary>
	public const int EID_Common_Reward_Items = 504;
	public const int EID_City_Change_Check_Event = 506;
	public const int EID_Bar_Guide_MianMenu = 507;
	public const int EID_Tips_Notify = 508;
	public const int EID_Update_Sign_Item = 509;
	public const int EID_Set_btn_PayActiv_State = 510;
	public const int EID_Set_First_Charge_Btn = 511;
	public const int EID_Show_Other_Kingdom_Mask = 512;
	public const int EID_Moved_Close_UIPage = 513;
	public const int EID_OtherMarchInfoAdd = 514;
	public const int EID_Update_First_Charge_Btn = 515;
	public const int EID_Change_Hero_Equip_Opened = 516;
	public const int EID_OnUiClosed = 517;
	/// <summary>
	/// 600 to 603 form a short run; 518 to 599 and 604 to 700 are unused.
	/// </summary>
	public const int EID_Guide_Drama_Refresh_Kind_Map_Info = 600;
	public const int EID_UITrain_Fire = 601;
	public const int EID_TASK_DOWN_STATE = 602;
	public const int EID_Thumbnail_Pos = 603;
	/// <summary>
	/// From 701 the values thin out: 702, 704 to 722, 724 to 732 and 734 to 749 are unused before
	/// the denser run that starts at 750.
	/// </summary>
	public const int EID_CityLoadDone = 701;
	public const int EID_LoingNetWorkState = 703;
	public const int EID_CitySceneLoadDone = 723;
	public const int EID_DelayOpenUI = 733;
	public const int EID_ConfigFileLoadDone = 750;
	public const int EID_OnSetCastleDefaultID = 751;
	public const int EID_SendExpeditionMarch = 752;
	public const int EID_KickOutFromAlliance = 753;
	public const int EID_OnGetTimeOutResp = 754;
	public const int EID_UpdateProgressBar = 755;
	public const int EID_ClickOverViewToggle = 757;
	public const int EID_OpenBlackBlock = 763;
	public const int EID_KingdomSceneAllReady = 764;
	public const int EID_ChapterInfoChanged = 765;
	public const int EID_GetChapterGift = 766;
	public const int EID_RefreshSectionBtn = 767;
	public const int EID_CloseChapterUI = 769;
	public const int EID_ChapterStatusChanged = 770;
	public const int EID_AfterOverViewToggleComplete = 771;
	/// <summary>
	/// This constant lacks the EID_ prefix the others share, yet its value 772 sits in the same run
	/// between 771 and 773, so a search for ids by that prefix will not find it.
	/// </summary>
	public const int UpdateChapterTaskState = 772;
	public const int EID_UpdateMystialShop = 773;
	public const int EID_SelectFaceIdChanged = 774;
	public const int EID_CurrentCastleFaceIdChanged = 775;
	public const int EID_CityFaceItemChanged = 776;
	public const int EID_HideSectionBtn = 777;
	public const int EID_Battle_ntf = 778;
	public const int EID_CastleFaceLeftTimeChanged = 779;
	public const int EID_OnSceneObjClicked = 780;
	public const int EID_Ally_Event_Reward_response = 781;
	/// <summary>
	/// 782 and 785 are unused, and so are 791 and 792 before the run from 793.
	/// </summary>
	public const int EID_ShowMainUIFXMul = 783;
	public const int EID_ClickBuildIcon = 784;
	public const int EID_Refresh_Alliance_Technology_List = 786;
	public const int EID_OnClickMarchItemCheck = 787;
	public const int EID_OverViewGuideBar = 788;
	public const int EID_MarchFilterItemClicked = 789;
	public const int EID_ActivityItemClicked = 790;
	public const int EID_ChangeRelicResponse = 793;
	public const int EID_RevokeInite = 794;
	public const int EID_SendIniteSuc = 795;
	public const int EID_UnlockBuild = 796;
	public const int EID_Get_Mass_response2 = 797;
	public const int EID_MagicWorkshopItemClicked = 798;
	public const int EID_ClickFundDetail = 799;
	public const int EID_AfterPaySuc = 800;
	public const int EID_ActivityListChanged = 801;
	public const int EID_OnGetActDetailInfo = 802;
	public const int EID_OnGetActReward = 803;
	public const int EID_OnGetSevenDayData = 804;
	public const int EID_OnGetMonthCardReward = 805;
	public const int EID_OnGetFavReward = 806;
	public const int EID_UserLevelChanged = 807;
	public const int EID_OnGameActReardItemUpdate = 808;
	public const int EID_OnUpdateGameActStatus = 809;
	public const int EID_OnFavIconClicked = 810;
	public const int EID_EquipDetailBtnStatusChanged = 811;
	public const int EID_FavListChanged = 812;
	public const int EID_CastleNameStatusChanged = 813;
	/// <summary>
	/// 814 is skipped; 815 to 839 then follow one another without a gap.
	/// </summary>
	public const int EID_CastleLevelChanged = 815;
	public const int EID_Server_Version_Check_Suc = 816;
	public const int EID_Server_Version_Check_Fail = 817;
	public const int EID_Get_Player_Castle_Info = 818;
	public const int EID_Get_Daily_Perfer_Info = 819;
	public const int EID_Get_MonthCard_Info = 820;
	public const int EID_Get_FundDetail_Info = 821;
	public const int EID_Treat_HurtInfo_Changed = 822;
	public const int EID_NtfActBtnStatusChanged = 823;
	public const int EID_GameActTypeRedPointChanged = 824;
	public const int EID_SetAlertNum = 825;
	public const int EID_Get_Alliance_Player_Castle_Info = 826;
	public const int EID_Get_AllianceMember_ResPop = 827;
	public const int EID_Set_FriendMember_Panel = 828;
	public const int EID_Delete_PrivateMember_Update = 829;
	public const int EID_Friend_State_Ntf = 830;
	public const int EID_Friend_OnLineNum_Ntf = 831;
	public const int EID_UnReadPrivateChat_Ntf = 832;
	public const int EID_GetActivityPlayerRank = 833;
	public const int EID_GameRestart = 834;
	public const int EID_PrivateMember_Update = 835;
	public const int EID_Delete_Apply_Update = 836;
	public const int EID_Add_ApplyFriend_Nty = 837;
	public const int EID_Add_PrivateFriend_Nty = 838;
	public const int EID_Delete_Friend_Nty = 839;
	/// <summary>
	/// 1100 to 1117 form the last contiguous run; 840 to 1099 are unused.
	/// </summary>
	public const int EID_SDK_ONESDK_LOGIN_SUCCESS = 1100;
	public const int EID_SDK_ONESDK_SWITCH_ACCOUNT_SUCCESS = 1101;
	public const int EID_SDK_ONESDK_SWITCH_ACCOUNT_FAILED = 1102;
	public const int EID_SDK_ONESDK_SWITCH_ACCOUNT_CANCEL = 1103;
	public const int EID_SDK_ONESDK_INIT_FAILED = 1104;
	public const int EID_SDK_ONESDK_INIT_SUCCESS = 1105;
	public const int EID_LeagueFailedHelp = 1106;
	public const int EID_ProgramVersionCheck = 1107;
	public const int EID_CanInstallApk = 1108;
	public const int EID_CanDownloadApk = 1109;
	public const int EID_AssetbundleDownloaded = 1110;
	public const int EID_MarchPrepareArmyChanged = 1111;
	public const int EID_SetEquipEditMode = 1112;
	public const int EID_EquipFillItemClicked = 1113;
	public const int EID_GemFillItemClicked = 1114;
	public const int EID_MaterialFillItemClicked = 1115;
	public const int EID_Update_AllianceBuild = 1116;
	public const int EID_S2C_OpenFaceBook = 1117;
	/// <summary>
	/// These two ids sit directly above EID_Protocol at 100000.
	/// </summary>
	public const int EID_UI_UiCityViewItem = 100001;
	public const int EID_UI_SendSingleHelp = 100002;
	public const int EID_ServerRespNtf = 200001;
	/// <summary>
	/// The largest value here; it still fits well within int, whose maximum is 2,147,483,647.
	/// </summary>
	public const int EID_TEST = 999999;
}
