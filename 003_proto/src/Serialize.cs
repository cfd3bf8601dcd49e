/*
 * Holds a table of integer attribute codes and the helpers that turn objects into protobuf bytes
 * with protobuf-net and back again. GetProtocolBuffer writes an object into a byte array that
 * holds only the payload. The two Gamelogic_ readers always drop the array's final byte before
 * parsing, so they expect one extra byte after the payload. An array made by GetProtocolBuffer
 * therefore needs a byte appended before either reader gets it, or its own last byte is left out
 * of the parse.
 */
using System.Collections.Generic;

using ProtoBuf;

/// <summary>
/// Holds int constants only. Because they are const, each value is copied into every call site at
/// compile time, so renumbering one means recompiling every user. The values rise block by block:
/// 1–81, 100–213 plus 251–266, 300–306, 400–402, 501–583 and 600–611. No two constants share a
/// value.
/// </summary>
public sealed class ATTR_MSG_TYPE
{
    /// <summary>
    /// The first block, 1–25, has no gaps. 26 follows on its own, no constant here takes 27 or 28,
    /// and the next code is 29.
    /// </summary>
    public const int ATTR_TYPE_GOLD                     =   1;      // 金币变化
    public const int ATTR_TYPE_POWER                    =   2;      // 实力值变化
    public const int ATTR_TYPE_PLAYER_LEVEL             =   3;      // 玩家等级
    public const int ATTR_TYPE_PLAYER_NEWBIE            =   4;      // 是否新手
    public const int ATTR_TYPE_PLAYER_NAME              =   5;      // 玩家名字
    public const int ATTR_TYPE_ARMY_POWER               =   6;      // 军队实力值
    public const int ATTR_TYPE_BUILD_POWER              =   7;      // 建筑实力值
    public const int ATTR_TYPE_TECH_POWER               =   8;      // 科技实力值
    public const int ATTR_TYPE_HERO_POWER               =   9;      // 英雄实力值
    public const int ATTR_TYPE_PLAYER_WEEK_CONTRIBUTE   =   10;     // 玩家本周贡献值
    public const int ATTR_TYPE_PLAYER_CONTRIBUTE        =   11;     // 玩家总贡献值
    public const int ATTR_TYPE_PLAYER_EXPLOIT           =   12;     // 玩家个人功勋
    public const int ATTR_TYPE_PLAYER_DAY_CONTRIBUTE    =   13;     // 玩家今日领土贡献
    public const int ATTR_TYPE_PLAYER_WEEK_MAX_CONTRIBUTE=  14;     // 玩家本周最大贡献值
    public const int ATTR_TYPE_PLAYER_HELP_CONTRIBUTE   =   15;     // 帮助便民工程/名城奇迹获得的贡献
    public const int ATTR_TYPE_PLAYER_TASK_CONTRIBUTE   =   16;     // 任务获得的贡献值
    public const int ATTR_TYPE_DONATE_ITEM_CONTRIBUTE   =   17;     // 通过捐赠物品获得的贡献值
    public const int ATTR_TYPE_DONATE_GLOD_CONTRIBUTE   =   18;     // 通过捐赠金币获得的贡献值
    public const int ATTR_TYPE_DONATE_RES_CONTRIBUTE    =   19;     // 通过捐赠资源获得的贡献值
    public const int ATTR_TYPE_HERO_ENERGY              =   20;     // 英雄体力
    public const int ATTR_TYPE_MAGIC_DUST               =   21;     // 魔法尘
    public const int ATTR_TYPE_PLAYER_STORY             =   22;     // 玩家剧情  0为从未打开过剧情，-1为开过全部剧情，g>1为开过剧情， ATTR_TYPE_PLAYER_STORY = 1 为开新手剧情
    public const int ATTR_TYPE_PLAYER_ISNEWNAME         =   23;     // 玩家改名状态，0未改名，1已经改过名
    public const int ATTR_TYPE_DAY_TIME_HELP_CONTRIBUTE =   24;     // 一天获得的时间贡献
    public const int ATTR_TYPE_DAY_CARD_HELP_CONTRIBUTE =   25;     // 一天获得的卡牌贡献

    public const int ATTR_TYPE_PLAYER_ICON              =   26;     // 玩家头像

    public const int ATTR_TYPE_LENGTH_TIME              =   29;     // 玩家长时间的在后台

    /// <summary>
    /// 30–35 follow without gaps. No constant takes 36–39, so the next code after 35 is 40.
    /// </summary>
    public const int ATTR_TYPE_VIP_LEVEL                =   30;     // VIP等级
    public const int ATTR_TYPE_VIP_LEFT_TIME            =   31;     // VIP剩余时间
    public const int ATTR_TYPE_VIP_EXP                  =   32;     // VIP 经验
    public const int ATTR_TYPE_VIP_FREE_TIME            =   33;     // VIP 剩余免费传送时间
    public const int ATTR_TYPE_LOGIN_DAYS               =   34;     // 玩家连续累计登陆
    public const int ATTR_TYPE_ACTIVITY_INFO            =   35;     // 玩家和活动的相关状态信息

    public const int ATTR_TYPE_PRIVILEGE                =   40;     // 贵族等级
    public const int ATTR_TYPE_PRIVILEGE_EXP            =   41;     // 贵族经验
    public const int ATTR_TYPE_MAGIC_CARD_POWER         =   42;     // 降符界面选择魔法卡牌的选择界面的威力值

    /// <summary>
    /// 50–58 run without gaps. After 58 the next used codes are 70, then 80 and 81.
    /// </summary>
    public const int ATTR_TYPE_RANK_LEVEL               =   50;     // 官阶
    public const int ATTR_TYPE_LEAGUE_ID                =   51;     // 联盟ID
    public const int ATTR_TYPE_LEAGUE_TAG               =   52;     // 联盟简称
    public const int ATTR_TYPE_LEAGUE_HELP_NUM          =   53;     // 迎击次数
    public const int ATTR_TYPE_TIME_HELP_NUM            =   54;     // 时间借兵次数
    public const int ATTR_TYPE_CARD_HELP_NUM            =   55;     // 战将借兵次数
    public const int ATTR_TYPE_LEAGUE_GIFT              =   56;     // 联盟每日礼包
    public const int ATTR_TYPE_LEAGUE_FIRST_JOIN        =   57;     // 国家首次领取礼包
    public const int ATTR_TYPE_LEAGUE_ZONE_BUY_TIMES_PERSON =   58;     // 国家个人购买次数

    public const int ATTR_TYPE_MAX_POWER                =   70;     // 国家个人最高实力

    public const int ATTR_TYPE_CLIENT_ACTION            =   80;     // 发给客户端的action代码
    public const int ATTR_TYPE_FIRST_PAY                = 81;      // 是否首冲

    /// <summary>
    /// From 100 a second numbering range starts. 103–109 are unused, and the resource amounts then
    /// take 110–124.
    /// </summary>
    public const int ATTR_TYPE_CITY_LEVEL               =   100;    // 城池等级
    public const int ATTR_TYPE_CITY_STATE               =   101;    // 城池状态
    public const int ATTR_TYPE_CITY_NAME                =   102;    // 城池名字
    public const int ATTR_TYPE_FOOD                     =   110;    // 粮食当前数值
    public const int ATTR_TYPE_WOOD                     =   111;    // 木材当前数值
    public const int ATTR_TYPE_STONE                    =   112;    // 石头当前数值
    public const int ATTR_TYPE_IRON                     =   113;    // 铁矿当前数值
    public const int ATTR_TYPE_SILVER                   =   114;    // 银矿当前数值
    public const int ATTR_TYPE_MANA                     =   115;    // 魔法值
    public const int ATTR_TYPE_PEOPLE                   =   116;    // 人口
    public const int ATTR_TYPE_CULTURE                  =   117;    // 文化
    public const int ATTR_TYPE_RELIC_GOLD               =   118;    // 神恩产生的金币
    public const int ATTR_TYPE_RELIC_PEOPLE             =   119;    // 神恩产生的人口
    public const int ATTR_TYPE_MILL_FOOD                =   120;    // 当前农场的粮食
    public const int ATTR_TYPE_MILL_WOOD                =   121;    // 当前木材场的木材
    public const int ATTR_TYPE_MILL_STONE               =   122;    // 当前采石场的石头
    public const int ATTR_TYPE_MILL_IRON                =   123;    // 当前铁矿场的铁矿
    public const int ATTR_TYPE_MILL_SILVER              =   124;    // 当前银矿场的银矿

    /// <summary>
    /// 130–147 form one unbroken run.
    /// </summary>
    public const int ATTR_TYPE_MarchingMaxcount         =   130;    // 最大出征队列数
    public const int ATTR_TYPE_MAX_MARCH_QUEUE          =   131;    // 出征队列个数

    public const int ATTR_TYPE_ARMY_MAX_NUM             =   132;    // 军队容量
    public const int ATTR_TYPE_TRAIN_ARMY               =   133;    // 正在训练的军队数
    public const int ATTR_TYPE_TRAP_MAX_NUM             =   134;    // 陷阱容量
    public const int ATTR_TYPE_TRAIN_TRAP               =   135;    // 正在训练的陷阱数
    public const int ATTR_TYPE_HURT_MAX_NUM             =   136;    // 伤兵上限
    public const int ATTR_TYPE_CUR_HURT_NUM             =   137;    // 当前伤兵数
    public const int ATTR_TYPE_REPAIR_MAX_NUM           =   138;    // 维修上限
    public const int ATTR_TYPE_CUR_REPAIR_NUM           =   139;    // 当前维修的兵数
    public const int ATTR_TYPE_LEFT_HIRE_TRIBE_CAP       =   140;    // 当前剩余的可雇佣洞穴兵数量
    public const int ATTR_TYPE_HIRE_TRIBE_MAX_CAP       =   141;    // 最大可雇佣洞穴兵数量
    public const int ATTR_TYPE_MAX_AID_CAP              =   142;    // 可接受最大援助军数量
    public const int ATTR_TYPE_LEAGUE_HIRE_MAX_NUM       =   143;    // 当前可雇佣联盟兵总数
    public const int ATTR_TYPE_CUR_TRAP_NUM             =   144;    // 当前陷阱数
    public const int ATTR_TYPE_LEFT_LEAGUE_HIRE_CAP      =   145;    // 当前剩余的可雇佣联盟兵数量
    public const int ATTR_TYPE_CUR_AID_NUM              =   146;    // 当前援助军数量
    public const int ATTR_TYPE_PRACTICE_ARMY            =   147;    // 试炼场正在训练的军队数

    /// <summary>
    /// 150, 151, 160, 180 and 181 stand alone between the runs.
    /// </summary>
    public const int ATTR_TYPE_LEAGUE_DESTORY           =   150;    // 城池是否是被联盟毁灭
    public const int ATTR_TYPE_IN_LEAGUE_RANGE          =   151;    // 主城是否在联盟产生领土范围内
    public const int ATTR_TYPE_CASTLE_FACE              =   160;    // 玩家所有城堡形象 0 - 3
    public const int ATTR_TYPE_CITY_BUFF_NUM            =   180;    // 玩家主城BUFF个数
    public const int ATTR_TYPE_MAGIC_BUFF_NUM           =   181;    // 玩家魔法BUFF个数
    /// <summary>
    /// 200–210 run without gaps. The run goes on at 211–213, which are listed further down, after
    /// the training-cost codes.
    /// </summary>
    public const int ATTR_TYPE_ARMY_SCALE_ADDED         =   200;    // 练兵效率提升百分比
    public const int ATTR_TYPE_TRAP_SCALE_ADDED         =   201;    // 造陷阱速度提升百分比
    public const int ATTR_TYPE_SCOUT_CONSUME            =   202;    // 侦察兵功能花费减少
    public const int ATTR_TYPE_Special_Success_Ratio    =   203;    // 狩猎及讨伐军的成功率
    public const int ATTR_TYPE_Monster_Energy_Down      =   204;    // 小怪体力下降百分比
    public const int ATTR_TYPE_TROOP_WERIGHT_ADDED      =   205;    // 出征负重提高百分比
    public const int ATTR_TYPE_ARMY_SCALE_INCOME        =   206;    // 军队容量增加
    public const int ATTR_TYPE_TRAP_SCALE_INCOME        =   207;    // 陷阱容量增加
    public const int ATTR_TYPE_Hero_Energy_Down         =   208;    // 所有英雄体力下降
    public const int ATTR_TYPE_Tribe_Energy_Down        =   209;    // 所有部落体力下降
    public const int ATTR_TYPE_Hire_Tribe_Cost_Down     =   210;    // 雇佣部落兵消耗下降

    /// <summary>
    /// The training-cost codes step through four unit kinds per level in a fixed order:
    /// infantryman, archer, knight, equipment. The code for level L (1–4) and kind index k (0–3) is
    /// 251 + 4·(L−1) + k. For example, the level 3 knight is 251 + 8 + 2 = 261.
    /// </summary>
    public const int ATTR_TYPE_Lv1_infantryman_Train_Cost = 251;
    public const int ATTR_TYPE_Lv1_archer_Train_Cost = 252;
    public const int ATTR_TYPE_Lv1_knight_Train_Cost = 253;
    public const int ATTR_TYPE_Lv1_equipment_Train_Cost = 254;
    public const int ATTR_TYPE_Lv2_infantryman_Train_Cost = 255;
    public const int ATTR_TYPE_Lv2_archer_Train_Cost = 256;
    public const int ATTR_TYPE_Lv2_knight_Train_Cost = 257;
    public const int ATTR_TYPE_Lv2_equipment_Train_Cost = 258;
    public const int ATTR_TYPE_Lv3_infantryman_Train_Cost = 259;
    public const int ATTR_TYPE_Lv3_archer_Train_Cost = 260;
    public const int ATTR_TYPE_Lv3_knight_Train_Cost = 261;
    public const int ATTR_TYPE_Lv3_equipment_Train_Cost = 262;
    public const int ATTR_TYPE_Lv4_infantryman_Train_Cost = 263;
    public const int ATTR_TYPE_Lv4_archer_Train_Cost = 264;
    public const int ATTR_TYPE_Lv4_knight_Train_Cost = 265;
    public const int ATTR_TYPE_Lv4_equipment_Train_Cost = 266;
    /// <summary>
    /// These three follow 210 in value, not 266. No constant here uses 214–250 or 267–299.
    /// </summary>
    public const int ATTR_TYPE_Relic_Attr_Increase = 211;
    public const int ATTR_TYPE_Relic_Attr_Gold_Increase = 212;
    public const int ATTR_TYPE_Relic_Attr_People_Increase = 213;

    /// <summary>
    /// Hero attributes use 300–306. The three skill codes are consecutive, so skill n (1–3) is 302
    /// + n, e.g. skill 1 is 303.
    /// </summary>
    public const int ATTR_TYPE_HERO_LEVEL               =   300;    // 英雄等级
    public const int ATTR_TYPE_HERO_EXP                 =   301;    // 英雄经验
    public const int ATTR_TYPE_HERO_NAME                =   302;    // 英雄名字
    public const int ATTR_TYPE_HERO_SKILL1              =   303;    // 英雄技能1    格式skilllv1_skillLevel1
    public const int ATTR_TYPE_HERO_SKILL2              =   304;    // 英雄技能2    格式skilllv1_skillLevel1
    public const int ATTR_TYPE_HERO_SKILL3              =   305;    // 英雄技能3    格式skilllv1_skillLevel1
    public const int ATTR_TYPE_HERO_FACE                =   306;    // 英雄形象

    public const int ATTR_TYPE_HAS_NEW_HERO_EVENT       =   400;    //! < 是否有了新的剧情事件
    public const int ATTR_TYPE_HAS_NEW_CARD_HELP        =   401;    // 有了新的上阵卡牌时发送
    public const int ATTR_TYPE_Get_NEW_CARD_HELP        =   402;    // 获得新卡牌

    /// <summary>
    /// 501–583 form one unbroken run across the tallies, rankings and bonuses below; no constant
    /// takes 500.
    /// </summary>
    public const int ATTR_TYPE_Fight_Win_Count          =   501;    // 累计赢得战斗胜利次数
    public const int ATTR_TYPE_Fight_Fail_Count         =   502;    // 累计战斗失败次数
    public const int ATTR_TYPE_Attack_Win_Count         =   503;    // 累计攻击胜利数
    public const int ATTR_TYPE_Attack_Fail_Count        =   504;    // 累计攻击失败数
    public const int ATTR_TYPE_Defend_Win_Count         =   505;    // 累计防守胜利数
    public const int ATTR_TYPE_Defend_Fail_Count        =   506;    // 累计防守失败数
    public const int ATTR_TYPE_Spy_Count                =   507;    // 累计侦查提升
    public const int ATTR_TYPE_Destroy_Army_Count       =   508;    // 累计击退敌军数目
    public const int ATTR_TYPE_Lost_Army_Count          =   509;    // 累计损失军队数
    public const int ATTR_TYPE_Cure_Army_Count          =   510;    // 累计治疗军队数
    public const int ATTR_TYPE_Destroy_City_Count       =   511;    // 累计毁灭玩家城池数
    public const int ATTR_TYPE_Exile_City_Count         =   512;    // 累计驱逐敌方城池数
    public const int ATTR_TYPE_Honor                    =   513;    // 累计获得荣誉
    public const int ATTR_TYPE_Captured_Hero_Count      =   514;    // 累计捕获优质NPC数
    public const int ATTR_TYPE_trapped_Hero_Count       =   515;    // 累计捕获英雄数
    public const int ATTR_TYPE_Kill_Hero_Count          =   516;    // 累计击杀英雄数
    public const int ATTR_TYPE_Killed_Hero_Count        =   517;    // 累计被击杀英雄数
    public const int ATTR_TYPE_Released_Hero_Count      =   518;    // 累计野外释放英雄数
    public const int ATTR_TYPE_Rescue_Hero_Count        =   519;    // 累计救援英雄数
    public const int ATTR_TYPE_Kill_Monster_Count       =   520;    // 累计击杀怪物数

    public const int ATTR_TYPE_Power_Order              =   521;    // 声望排名
    public const int ATTR_TYPE_Hero_Power_Order         =   522;    // 英雄实力排名
    public const int ATTR_TYPE_Destroy_Army_Order       =   523;    // 摧毁敌军排名
    public const int ATTR_TYPE_Kill_Monster_Order       =   524;    // 讨伐排名
    public const int ATTR_TYPE_Honor_Order              =   525;    // 荣誉排名
    public const int ATTR_TYPE_Cost_Gold_Order          =   526;    // 消费排名
    public const int ATTR_TYPE_Captured_Hero_Order      =   527;    // 捕获NPC排名
    public const int ATTR_TYPE_Kill_Hero_Order          =   528;    // 击杀英雄排名

    public const int ATTR_TYPE_King_Count               =   529;    // 王国获得王座的累计次数
    /// <summary>
    /// The placement codes come in threes per activity kind: top 1, top 3, top 10. Kind j (0
    /// legendary, 1 league, 2 country) starts at 530 + 3j, so country top 10 is 530 + 6 + 2 = 538.
    /// </summary>
    public const int ATTR_TYPE_Legendary_Activity_Top1  =   530;    // 活动-传奇-第1名
    public const int ATTR_TYPE_Legendary_Activity_Top3  =   531;    // 活动-传奇-前3名
    public const int ATTR_TYPE_Legendary_Activity_Top10 =   532;    // 活动-传奇-前10名
    public const int ATTR_TYPE_League_Activity_Top1     =   533;    // 活动-联盟-第1名
    public const int ATTR_TYPE_League_Activity_Top3     =   534;    // 活动-联盟-前3名
    public const int ATTR_TYPE_League_Activity_Top10    =   535;    // 活动-联盟-前10名
    public const int ATTR_TYPE_Country_Activity_Top1    =   536;    // 活动-国家-第1名
    public const int ATTR_TYPE_Country_Activity_Top3    =   537;    // 活动-国家-前3名
    public const int ATTR_TYPE_Country_Activity_Top10   =   538;    // 活动-国家-前10名
    public const int ATTR_TYPE_March_Queue_Count        =   539;    // 行军队列数量
    public const int ATTR_TYPE_March_Army_Count         =   540;    // 行军队列军队数量
    public const int ATTR_TYPE_Make_Trap_Speed_Increase =   541;    // 陷阱建造速度加速
    public const int ATTR_TYPE_Make_Trap_Cost_Increase  =   542;    // 陷阱建造资源消耗降低
    public const int ATTR_TYPE_March_Speed_Increase     =   543;    // 出征速度增加
    public const int ATTR_TYPE_March_Weight_Increase    =   544;    // 出征负重增加
    /// <summary>
    /// The unit bonus codes come in attack, defend, health triples for infantry, bowman, cavalry,
    /// machine and trap, starting at 545. The attack code for kind i (0–4) is 545 + 3i, e.g.
    /// machine (i = 3) attack is 554.
    /// </summary>
    public const int ATTR_TYPE_Infantry_Attack_Increase =   545;    // 步兵攻击提升
    public const int ATTR_TYPE_Infantry_Defend_Increase =   546;    // 步兵防御提升
    public const int ATTR_TYPE_Infantry_Health_Increase =   547;    // 步兵生命增幅
    public const int ATTR_TYPE_Bowman_Attack_Increase   =   548;    // 弓兵攻击提升
    public const int ATTR_TYPE_Bowman_Defend_Increase   =   549;    // 弓兵防御提升
    public const int ATTR_TYPE_Bowman_Health_Increase   =   550;    // 弓兵生命增幅
    public const int ATTR_TYPE_Cavalry_Attack_Increase  =   551;    // 骑兵攻击提升
    public const int ATTR_TYPE_Cavalry_Defend_Increase  =   552;    // 骑兵防御提升
    public const int ATTR_TYPE_Cavalry_Health_Increase  =   553;    // 骑兵生命增幅
    public const int ATTR_TYPE_Machine_Attack_Increase  =   554;    // 攻城机攻击提升
    public const int ATTR_TYPE_Machine_Defend_Increase  =   555;    // 攻城机防御提升
    public const int ATTR_TYPE_Machine_Health_Increase  =   556;    // 攻城机生命增幅
    public const int ATTR_TYPE_Trap_Attack_Increase     =   557;    // 陷阱攻击相关增加
    public const int ATTR_TYPE_Trap_Defend_Increase     =   558;    // 陷阱防御相关增加
    public const int ATTR_TYPE_Trap_Health_Increase     =   559;    // 陷阱生命相关增加
    public const int ATTR_TYPE_Reinforcement_Count      =   560;    // 驻守援助最大容量
    /// <summary>
    /// The five output codes keep the same resource order as 110–114 and 120–124: food, wood,
    /// stone, iron, silver.
    /// </summary>
    public const int ATTR_TYPE_Food_Out_Put             =   561;    // 粮食出产
    public const int ATTR_TYPE_Wood_Out_Put             =   562;    // 木材出产
    public const int ATTR_TYPE_Stone_Out_Put            =   563;    // 石头出产
    public const int ATTR_TYPE_Iron_Out_Put             =   564;    // 铁矿出产
    public const int ATTR_TYPE_Silver_Out_Put           =   565;    // 银矿出产
    public const int ATTR_TYPE_Res_Collect_Speed_Increase = 566;    // 资源产出收集速度
    public const int ATTR_TYPE_Gold_Collect_Speed_Increase = 567;   // 金币产出收集速度
    public const int ATTR_TYPE_Warehouse_Protect        =   568;    // 仓库保护
    public const int ATTR_TYPE_Build_Speed_Increase     =   569;    // 建筑速度增加
    public const int ATTR_TYPE_Develop_Tech_Speed_Increase = 570;   // 科研开发速度增加
    public const int ATTR_TYPE_Culture_Out_Put_Increase = 571;      // 文化产出增加
    public const int ATTR_TYPE_Mana_Recover_Speed_Increase = 572;   // 魔法恢复速度增加
    public const int ATTR_TYPE_Train_Army               =   573;    // 训练军队
    public const int ATTR_TYPE_Train_Army_Speed_Increase = 574;     // 训练军队速度增加
    public const int ATTR_TYPE_Train_Army_Cost_Increase  = 575;     // 训练军队消耗增加
    public const int ATTR_TYPE_Hospital_Capacity        =   576;    // 救助伤兵吞吐量
    public const int ATTR_TYPE_Cure_Speed_Increase      =   577;    // 救治速度加速
    public const int ATTR_TYPE_Cure_Cost_Increase       =   578;    // 救治消耗减少
    public const int ATTR_TYPE_Keep_Army_Cost_Increase   =  579;    // 维护军队消耗消耗增加
    public const int ATTR_TYPE_Hero_Energy_Recover_Speed_Increase = 580; // 英雄体力恢复速度增加
    public const int ATTR_TYPE_Troops_Weight_Increase   =   581;    // 增加军队负重
    public const int ATTR_TYPE_Monster_March_Speed_Increase =   582;//小怪出征速度增加
    public const int ATTR_TYPE_Trade_March_Speed_Increase = 583;  //贸易出征速度

    /// <summary>
    /// The codes from 600 on are this client's own numbering of the attributes NetUsefulTool
    /// handles and the list above lacks; the server stand-in sends them as listed here.
    /// </summary>
    public const int ATTR_TYPE_LESSON_STEP              =   600;    // 新手引导步骤
    /// <summary>
    /// Counting 600 above, 600–611 run without gaps and start clear of 583, the highest earlier
    /// code, so none of them collides with a value above.
    /// </summary>
    public const int ATTR_TYPE_ADVANCE_FINISH_TIME      =   601;    // 超前引导: 可免费完成的剩余秒数
    public const int ATTR_TYPE_SEVENL_TOGIN_DAY         =   602;    // 七天登录天数
    public const int ATTR_TYPE_LIMIT_ACTIVITIES_INSTANT_SCORE = 603; // 限时活动积分 json [{event_id, score}]
    public const int ATTR_TYPE_LEAGUE_RANK              =   604;    // 联盟内阶级
    public const int ATTR_TYPE_LEAGUE_HAS_DESTROYED     =   605;    // 所在联盟已解散
    public const int ATTR_TYPE_HELP_RECISE              =   606;    // 联盟帮助状态, <1 显示帮助
    public const int ATTR_TYPE_CORRESPOND_TROOP_SPACE   =   607;    // 城市已经使用部队容量
    public const int ATTR_TYPE_CORRESPOND_TRAP_SPACE    =   608;    // 城市已经使用陷阱容量
    public const int ATTR_TYPE_MARCH_SPEED_ADD          =   609;    // 驻防行军速度
    public const int ATTR_TYPE_ADD_SCOUT                =   610;    // 侦察花费减少
    public const int ATTR_TYPE_WEIGHT_ADD               =   611;    // 负重最大值增加
}
/// <summary>
/// GetProtocolBuffer and Gamelogic_Deserialize are extension methods, so callers write
/// obj.GetProtocolBuffer() and bytes.Gamelogic_Deserialize&lt;T&gt;(). Gamelogic_DeserializeImmed
/// is an ordinary static method and is called as
/// Serialize.Gamelogic_DeserializeImmed&lt;T&gt;(bytes).
/// </summary>
public static class Serialize
{
    /// <summary>
    /// Serializes data into a fresh MemoryStream, then copies the whole stream into a new array of
    /// exactly the written length. The result is the bare protobuf payload with no trailing byte
    /// added.
    /// </summary>
    public static byte[] GetProtocolBuffer<T>(this T data)
    {
           byte[] result = null;
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<T>(ms, data);
            // Serialize leaves the stream position at the end of the written data. Without this
            // rewind the Read below would copy 0 bytes and return an array of zeros.
            ms.Position = 0;
            // The length is the number of bytes written, e.g. 12 for a 12-byte message, and it
            // sizes the result array.
            int length = (int)ms.Length;
            result = new byte[length];
            // A MemoryStream returns all requested bytes in one Read when they are present, so one
            // call fills the array.
            ms.Read(result, 0, length);
        }
        return result;
    }

    /// <summary>
    /// Parses a T from msg but leaves the last byte of msg out of the message. A null msg skips
    /// parsing and returns default(T), which is null for reference types. An empty array makes the
    /// new length −1 below, and SetLength throws ArgumentOutOfRangeException.
    /// </summary>
    public static T Gamelogic_Deserialize<T>(this byte[] msg)
    {
        T result = default(T);
        if (msg != null)
        {
            // The stream wraps msg directly, so no copy is made, and shrinking the stream's length
            // leaves the array itself unchanged.
            System.IO.MemoryStream m = new System.IO.MemoryStream(msg);
            using (m)
            {
                // Hides the final byte from the parser: a 10-byte msg is read as its first 9 bytes
                // and the 10th is ignored.
                m.SetLength(m.Length-1);
                result = ProtoBuf.Serializer.Deserialize<T>(m);
            }

        }
        // Logs the parsed object's runtime type name, or T's name when the result is null, e.g.
        // after a null msg. It runs on every call, the null case included.
        Log.I("proto", (result != null ? result.GetType() : typeof(T)).Name);
        return result;
    }
    /// <summary>
    /// Uses the same trailing-byte rule as Gamelogic_Deserialize, but it trims by copying msg
    /// without its last byte into a new array, and it writes no log line. A null msg returns
    /// default(T). An empty array makes RemoveAt(-1) throw ArgumentOutOfRangeException.
    /// </summary>
    public static T Gamelogic_DeserializeImmed<T>(byte[] msg)
    {
        T result = default(T);
       
        if (msg != null)
        {
            List<byte> list = new List<byte>();
            list.AddRange(msg);
            // Drops the final byte from the copy only. The caller's array stays whole because msg
            // is then pointed at the new array, not altered.
            list.RemoveAt(msg.Length - 1);
            msg = list.ToArray();

            System.IO.MemoryStream m = new System.IO.MemoryStream(msg);
            using (m)
            {
                result = ProtoBuf.Serializer.Deserialize<T>(m);
            }

        }
        return result;
    }
}
