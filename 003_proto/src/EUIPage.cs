/// <summary>
/// 界面枚举
/// 这个枚举表示打开界面的类型，可以随时添加
/// 必须添加在最后，因为界面对应的XML根据这个需要一一对应
/// </summary>
public enum EUIPage : int
{
	/// <summary>
	/// UI_Null is -1, so no real page uses 0 as an empty marker; UI_Login holds 0.
	/// </summary>
	UI_Null					= -1,//空
	UI_Login                = 0,  //加载页面
	UI_Loading              = 1,  //新手look动画界面
	/// <summary>
	/// Implicit values count on from 1, so UI_MainMenu is 2 and UI_BuildingList is 7.
	/// </summary>
	UI_MainMenu,                  //主菜单界面
    UI_NetLoading,   //网络请求等待
    UI_SceneTag,  //场景文字显示提示
    UI_SpeedUp,         //加速对话窗
    UI_ResourseList,    //魔晶兑换物品领取新的列表窗口
    UI_BuildingList,    //建筑升级后可建造的列表

    //弱提示
    UI_Popup = 100,


    /// <summary>
    /// Counts on from UI_Popup = 100, so UI_AllianceMain is 101 and UI_SysteamSet 128. Members must
    /// be added at the end of their group.
    /// </summary>
    UI_AllianceMain,    //联盟主界面
	UI_Training,	//征兵界面
	UI_marchPrepare,    //行军准备界面
	UI_marchList,       //行军列表
    UI_ItemMain,        //道具列表
    UI_HeroList,        //英雄图鉴
    UI_HeroParticularInfo,      //英雄详情
    UI_HeroImageSelect,         //英雄形象选择
    UI_UIHeroPostSet,           //英雄上场位置
    UI_HeroChangeCommon,        //英雄通用替换
    UI_ReserveService,          //联盟备选功能
    UI_AllianceColorSelect,     //联盟颜色选择
    UI_MarchTouchPanel,         //行军界面的触摸面板
    UI_HeroProperty,            //英雄培养界面
    UI_TownHall,                //会议厅
    UI_Empty,                   //联盟界面空白UI界面
    UI_Recon_Request,                   //侦查请求界面
    UI_Recon_Response_Email,                   //侦查响应界面
    UI_Recon_Pasiva_Info,               //被侦查信息
    UI_Recon_Pasiva_ArmyInfo,           //被侦查者兵力信息
    UI_Employbarbarian,                 //雇佣野蛮人界面
    UI_HeroExpItem,                    //培养英雄界面
    UI_HeroSkill,                  //英雄技能
    UI_Alliance_Language,             //联盟语言界面
    UI_Alliance_ShieldUI,              //联盟护盾界面
    UI_AllianceShop,                    //联盟商店
    UI_Search,                  //搜索
    UI_SysteamSet,              //系统设置

    /// <summary>
    /// A new fixed anchor. This group runs from 200 up to UI_KingdomSearchPop at 219.
    /// </summary>
    UI_BuildingPop = 200,   //建筑信息面板
    UI_TouchPanel,          //建筑触摸面板
    UI_CityView,  //城市界面
	UI_RaceSelect,  //种族选择
	UI_KingdomPop,          //世界信息界面
    UI_AllianceHelp,        //联盟 援助界面
    UI_DetailList,    //详单界面
    UI_UnlockLand,    //解锁土地界面
    UI_Technology,    //科技界面
    UI_BuffList,            //BUFF列表弹出
    UI_TreatArmy,       //治疗界面
    UI_BuildCheck,      //城市升级查看
    UI_AllianceEditName,        //联盟编辑名字
    UI_PlayerInfo,      //玩家个人头像信息
    UI_CityAddition,  //城市加成显示
    UI_MoreMenu,         //更多界面
    UI_AllianceRequMgr, //联盟申请管理
    UI_AllianceEditDisc, //联盟描述修改
    UI_Reward,//通用面板
    UI_KingdomSearchPop,

    /// <summary>
    /// UI_Kingdom is 300, and after it come UI_CardsUpGrade 301, UI_MagicCards 302 and UI_MagicExp
    /// 303.
    /// </summary>
    UI_Kingdom = 300 ,      //世界界面
    UI_CardsUpGrade,            //卡牌升级
    UI_MagicCards,                  //魔法卡牌选择界面
    UI_MagicExp,                //魔法Exp添加
    /// <summary>
    /// Set by hand to 305, so 304 is not used by any page.
    /// </summary>
    UI_MagicPlay = 305,               //魔法界面
    UI_DetialReport,        //战斗报表详细界面
    UI_BattleReport,          //战斗报表列表包括研究
    UI_Email_Total,        //邮件
	UI_Email_Write,	//写信界面
    UI_Nulls,           //空白界面


    /// <summary>
    /// Counting on from UI_MagicPlay = 305, UI_Email_ReadEnter is 311 and UI_TransportRes 321.
    /// </summary>
    UI_Email_ReadEnter,  //邮件
    UI_AllianceManger,  //联盟管理
    UI_AllianceInvitMgr,    //联盟邀请管理
    UI_AllianceNew,       //新的联盟
    UI_Thumbnail,       //地图面板
    UI_Email_private,        //联盟邮件界面
    UI_Email_League,         // 私人邮件
    UI_Email_Collect,        // 收藏
    UI_Email_Lea_Notify,     // 联盟通知
    UI_Mass_ChoiceTime,    //集结
    UI_TransportRes,    //联盟 科技捐献

    /// <summary>
    /// Fixed at 323, so 322 is skipped. Later members count on to UI_NotifyEx at 373.
    /// </summary>
    UI_AllianceWarInfo = 323,     //联盟 战争信息界面
    UI_March_Attack_Monster,    //野蛮人部队列表
    UI_Email_System,         //系统邮件
    UI_Email_TransRes,       //运送资源报告
    UI_Email_BattleResearch, // 战斗侦查报告
    UI_Email_Battle_Hero,    //战斗英雄经验
    UI_MoveCastel,   //移城界面
    UI_MagicProperty,//魔法 属性界面
    UI_MagicBox,//魔法 扭蛋机界面
    UI_MagicRemove,//魔法 分解界面
    UI_MagicHelpCount,//魔法 说明
    UI_TaskEnter,//任务 主界面
    UI_TaskEmpire,//任务 主界面
    UI_TaskDetial,//任务 主界面
    UI_Notify,//消息提示界面
    UI_MainButton,//底部主按钮
    UI_AllianceEnter,//联盟入口

    /// <summary>
    /// Adding members in the middle of the 300 group moves every implicit value after them. That
    /// breaks the page mapping by number.
    /// </summary>
    UI_Alliance_Donate_Res, //联盟捐献资源界面
    UI_Alliance_Donate_ResPop,      //物品捐献界面
    UI_Alliance_Donate_Statistic, //联盟捐献统计界面
    UI_Alliance_pop_Donate,//个人捐赠界面
    UI_Alliance_Donate_Item,    //联盟道具捐献界面
    UI_Alliance_Donate_ItemPop,//联盟道具列表弹出框界面

    UI_AllianceCity,    //联盟城池界面
    UI_AllianceBuildMgr,//联盟建筑管理界面

    UI_Alliance_strengthPOP,   //联盟能量选择界面
    UI_Alliance_TechnologyCalendar,//联盟科技日历界面
    UI_Alliance_DonateTechnology,//联盟科技捐献界面
    UI_Alliance_Technology,//联盟科技界面
    UI_UIAlliance_TechnologyUpgrade,//联盟 科技升级
    UI_Alliance_Resourcessituation,     //联盟资源状况
    UI_Alliance_ranking,    //联盟 排行榜
    UI_Alliance_Hostile,    //联盟 外交
    UI_Alliance_war,        //联盟 战争
    UI_Alliance_WarRecord,  //联盟 战争记录
    UI_Embassy,         //大使馆界面
    UI_Alliance_FlagManagement,  //联盟 旗帜管理
    UI_monster_thatPOP,         //野蛮人说明界面
    UI_FarmPOP,               //农场界面
    UI_Alliance_ACC_Order,      //联盟 加速订单管理
    UI_MagicCards_Treasure,         //魔法宝箱界面
    UI_TaskReWard,  //任务奖励界面
    UI_TouchPanel_Moved,    // 搬移满级建筑用
    UI_CommonReWard,//通用奖励界面
    UI_Holy_handlingPOP,    //圣地处理完成界面
    UI_See_holyPOP,     //圣地查看界面
    UI_Activity_Sign,    //每日签到
    UI_FirstRechargePOP,//首充界面
    UI_WorldMap,        //世界地图
    UI_ShowTips,        //通用弹窗
    UI_NotifyEx,        //tips提示带按钮

    //第五层级弹出框
    UI_ChatSystem = 400  ,      //聊天系统主界面

    /// <summary>
    /// Counts on from 400, so UI_ChatShare is 401.
    /// </summary>
    UI_ChatShare,           //聊天分享功能
    UI_Alliance_Barracks,//联盟兵牌
    UI_Alliance_Barracks_Details, //联盟兵牌详情
    UI_Alliance_Donate,//联盟捐赠
    UI_Alliance_Hire,//联盟雇佣
    UI_Battle_Mass_Select_Timer,//战斗<集结>选择时间界面
    UI_Battle_Mass_User_Item,//战斗<集结等待中>信息
    UI_Battle_Mass_Message,//战斗<集结等待中>信息
    UI_Daily_Task,//日常任务
    UI_Ranking_Main,//排行榜主界面
    UI_Ranking_Details,//排行榜详情
    UI_Word_Pop,//说明性界面
    UI_System_School,//系统学校界面
    UI_System_Pop,//系统弹出界面
    UI_System_Research,//系统研究界面
    UI_System_Tree,//系统研究界面
    UI_System_Country,//系统国度界面
    UI_System_Reform,//系统改制界面
    UI_Explain_Tips,//说明性界面
    UI_Technology_Details,//科技界面
    UI_Account_Bind,    //账号GC绑定
    UI_Population_Pop, //人口说明界面
    UI_March_Army_Detail, //部队信息界面
    UI_Resource_List_Pop,//物品列表
    UI_Change_Hero_Model,//英雄皮肤更换界面
    UI_Change_Hero_Model_Pop,//英雄皮肤更换界面
    UI_Dragon_Gift,//金龙礼包界面
    UI_System_Margin,//系统保证金界面
    UI_Magic_Guide_Pop, //魔法制导界面
    UI_Vip_Interface,//vip界面
    UI_Dragon_Gift_Pop,  //金龙礼包界面
    UI_Join_Alliance_Pop,   //联盟加入审批界面
    UI_System_OnLine,//系统设置
    UI_Use_Item_Response,//道具使用成功反馈界面
    UI_Use_Item_ReName,//使用道具返回城市名
    UI_Use_Item_Pop, //购买并使用道具
    UI_Charge_Gift_List,//付费礼包更新列表
    UI_Privilege_Details,//VIP 特权说明
    UI_Buy_Gift_Reward,//付费礼包更新列表
    UI_Buy_Item_Pop, //购买道具物品并使用
    UI_first_chargepacks_pop, //首充礼包弹出框
    UI_skip_POP,  //点了领取规模红点之后的跳转界面
    UI_Office_Guide_Explain,  //文官说明界面
    UI_Alert_message, //集结弹出框
    UI_System_Explain, //系统说明界面
    UI_Updata_City_Race, //强行修改城市种族界面
    UI_Show_Guide_Reward,//引导奖励界面
    UI_Spell_record,  //英雄属性记录
    UI_Impeachment_pop,//弹劾弹出
    UI_Alliance_Abdicate,//联盟让权
    /// <summary>
    /// By count UI_Equip_Forge is 451 here. Inserting a member above this line shifts it and
    /// everything after it.
    /// </summary>
    UI_Equip_Forge,//锻造
    UI_Forge_Warehouse,//制造仓库
    UI_Rule_Pop,    //联盟科技规则说明
    UI_Alliance_Gift, //联盟礼物界面

    UI_Alliance_TransferPOP,    //联盟转帐界面
    UI_Equip_Make,//装备制造
    UI_Equip_Make_Condition, //直接制作界面
    UI_Equip_Details,//装备详情界面
    UI_Equip_Upgrade,//装备锻制
    UI_Item_Synthesis ,//道具合成

    /// <summary>
    /// By count UI_Use_Treasure_Map is 461, the last value before the fixed 463.
    /// </summary>
    UI_Use_Treasure_Map, //使用藏宝图
    /// <summary>
    /// Fixed at 463, so 462 is skipped. The members that follow count on without a break.
    /// </summary>
    UI_Relics_Details = 463, //遗物详情
    UI_Relics_Rumor, //遗物流言
    UI_Relics_Worship, //遗物祈祷界面
    UI_Change_Relics_Preview,//遗物外观预览
    UI_Change_Relics_Use_Item, //遗物外观使用道具
    UI_Show_Obtain_Award,//显示获取物品详情
    UI_Open_SevenDay,//显示7天活动界面
    UI_Push_Message, //推送
    UI_Open_Limit_Activites, //开启限时活动界面
    UI_Firing_Troops_POP,  //解雇士兵界面
    UI_World_Boss,  //世界BOSS界面
    UI_Guider_Mask,  //引导层

    /// <summary>
    /// Members from here to the end get implicit numbers after 463. New ones must go at the very
    /// end so these stay the same.
    /// </summary>
    UI_Open_Alliance_Buff,    //激活联盟Buff
    UI_Prison,          //监狱
    UI_Player_Head_Pop, //玩家头像界面
    UI_Maintenance, //维修界面
    UI_Prison_Pop,  //监狱详细界面
    UI_Activites_Center,    //活动中心界面
    UI_Garrison,    //驻防界面
    UI_Magic_Point_Info,//魔力流转详情界面 
    UI_Magic_Point_Shop,//魔力流转商城界面
    UI_Debug,           //测试界面
    UI_FindResource,    //野点界面
    UI_MagicBuff,  //魔法界面临时缓增面板
    UI_Equip_Decomposite,  //装备分解
    UI_Live_Ness,   // 活跃活动
    UI_Expedition_Select,   //远征选择界面
    UI_Expedition_Select_Detail,    //远征选择详情界面
    UI_Alliance_Shop_Log,  //商店记录界面 
    Ui_Participant_Pop,  //章节参与者界面
    UI_Get_LiveNessBox,  //领取活跃宝箱界面
    UI_Over_View,     //概述界面
    UI_JoinAlliance_pop,    // 加入联盟 
    UI_Forging_Refining,    //锻造进阶界面
    UI_Forging_EnchantingUI,//锻造附魔界面
    Ui_Chapter_Reward,  //章节奖励界面
    UI_LeagueFailedHelpUI,  //联盟科技求助
    UI_ChapterReward,  //章节奖励
    UI_Chapter,  //章节界面
    UI_Mystical_store,  //魔灵城界面
    UI_BuyMysticalPoP, //魔灵城的魔灵购买界面
    UI_CDKey,//CD界面
    UI_Get_LiveNessBox2,
    UI_City_DressedUP,//自定义城市皮肤
    UI_JieSuanpop,                //战役结束界面
    UIRefined_success,//精炼成功,
    UI_Ship_Trade,//船只贸易界面
    Ui_AllianceHero_Reward,//联盟婚礼界面
    Ui_City_Report,  //城市报告
    Ui_Magic_WorkShop, // 炼魔工坊
    Ui_System_Bulltin, //系统公告
    Ui_ShowPower,    //显示战力界面
    Ui_Race_Detail,  //种族详情
    Ui_Magic_WorkShopMaterial,//炼魔材料选择界面
    Ui_Game_Act,        //游戏活动界面
    Ui_Growth_Fund,     //成长基金界面
    UI_GetNewEquip,     //获得新装备
    UI_CityChangeBulid,    //城市建筑替换界面
    Ui_InlayGem,           //装备镶嵌魔晶界面
    Ui_ChangeHeroEquip,         //英雄添加装备并且替换已经装备的装备
    Ui_ChoiceLanguage,  //选择语言界面
    Ui_Casino,//赌场界面

    /// <summary>
    /// Private chat pages follow straight after UI_Casino in numbering.
    /// </summary>
    UI_PrivateChatSystem,    //私信聊天界面
    UI_PrivateFriendList,//私信好友列表

    //sdk
    Ui_SDK,
    Ui_SharePop, //分享界面
    Ui_TaskPop,  // 任务界面
    Ui_QuestionPop,//问卷调查界面

    /// <summary>
    /// The last members; new pages go after UI_PlayerGuideArmy.
    /// </summary>
    Ui_PlayerGuideTribe, // 引导族长
    Ui_PlayerGuideArmy,  // 引导战争界面
};

/// <summary>
/// 界面打开错误
/// </summary>
public enum EUIPageError : int
{
    /// <summary>
    /// 0 means the page opened without error; any other value is a failure reason.
    /// </summary>
    NO_ERROR = 0,
    UILogic_NO_REGISTERED = 1,
    UILogic_CREATE_FAILED = 2,
    UILogic_HAVE_NOT_OPENED = 3,
};
