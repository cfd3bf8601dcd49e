/*
 * Applies attribute and state updates pushed by the game server to the client's local data, and
 * converts protocol messages into client-side objects. HandleAttiMsg walks a list of attr_info
 * entries. For the local player it hands each one to NotifySelf, which switches on fieldType and
 * writes int32value, int64value or stringvalue into DataMgr, HeroMgr, KindomSceneMgr and other
 * singletons, then raises the matching UI events. Several attributes carry JSON text that is
 * parsed with LitJson and routed through the SetUpdate* helpers. The rest of the class builds
 * league, flag, tech and march objects from protocol messages and maps operation codes between
 * client and server enums.
 */
using LitJson;
using proto.new_message;
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Static helper whose only mutable state is CurState; every other member works on its arguments
/// and on shared singletons such as DataMgr, EventMgr, UIMgr and KindomSceneMgr.
/// </summary>
public static class NetUsefulTool
{
    #region 属性变化数据处理

    /// <summary>
    /// Last story-guide value applied by NotifySelf. The initial -2 differs from the first value
    /// the server sends (unless that value is itself -2), so the first story attribute always runs
    /// the guide and loading steps; later identical values are skipped.
    /// </summary>
    public static int CurState = -2;
    /// <summary>
    /// 把DateTime格式的时间转化为int格式时间 
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static ulong ConvertDateTimeInt(System.DateTime time)
    {
        // The epoch is built as 1970-01-01 and passed through the current time zone's ToLocalTime,
        // so the result counts seconds between time and that shifted start. Example: a time 90.7 s
        // after startTime gives TotalSeconds 90.7, truncated by the cast to 90.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        return (ulong)(time - startTime).TotalSeconds;
    }

    /// <summary>
    /// Processes one batch of attribute changes for a player, and optionally a city and hero.
    /// Per-field side effects run only when userId is the logged-in user. The panel-related subset
    /// is collected for any user and broadcast once, after the whole batch, as one dictionary.
    /// </summary>
    public static void HandleAttiMsg(int userId, int cityId, int heroId, List<attr_info> attr)
    {
        // Created lazily, so a batch with no panel-related fields allocates nothing and raises no
        // events.
        Dictionary<int, attr_info> infos = null; 

        // 判断每一个属性
        for (int i = 0; i < attr.Count; i++)
        {
            attr_info att = attr[i];
            // NotifySelf runs in list order, once per attribute, so when a batch holds the same
            // fieldType twice, both updates are applied one after the other.
            if (userId == DataMgr.Instance.UserData.UserId)
            {
                // 先判断针对自己的数据更新
                NotifySelf(cityId, heroId, att);
            }

            // 加载属性面板
            int attType = att.fieldType;
            // Field types above 500, plus the listed small values, are the ones shown on the
            // attribute panel. This filter does not depend on userId, so other players' attributes
            // reach the panel events too.
            if (attType > 500 || attType == 2 || attType == 6 || attType == 7 || attType == 8 || attType == 9
                || attType == 42)
            {
                if (infos == null)
                    infos = new Dictionary<int, attr_info>();

                // Keyed by fieldType, so a later entry of the same type replaces an earlier one.
                // If fieldType 2 appears twice, the dictionary keeps only the second attr_info.
                infos[attType] = att;
            }
        }

        // Both events receive the same dictionary instance; a listener that changes it changes
        // what the other listener sees.
        if (infos != null)
        {
            EventMgr.Instance.DispatchEvent<PlayerAttributeData>(new CoreEvent<PlayerAttributeData>(EventID.EVENT_UI_PLAYERATT_UPDATE,  
                new PlayerAttributeData(userId, infos)));
            EventMgr.Instance.DispatchEvent<Dictionary<int, attr_info>>(new CoreEvent<Dictionary<int, attr_info>>(EventID.EVENT_UI_TECHATTRIBUTE, infos));
        }
    }

    /// <summary>
    /// 更新属性
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="heroId"></param>
    /// <param name="att"></param>
    private static void NotifySelf(int cityId, int heroId, attr_info att)
    {

        // Shared by every case that parses stringvalue as JSON. Each case assigns it before use,
        // and the value does not carry over between calls.
        JsonData resMsg;

        // 更新属性
        UserCastleInfo castle = null;
        // A cityId of 0 means no castle lookup, so castle stays null. Cases that need a castle
        // then take their logging branch, while cases that pass cityId straight to DataMgr still
        // run.
        if (cityId != 0)
        {
            castle = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        }

        UserGameData userD = DataMgr.Instance.UserData;

        switch (att.fieldType)
        {
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_STORY:
                var guideStatus = att.int32value;
                // Only a changed value triggers the guide switch and the loading-progress step. A
                // resend of the same story value is ignored.
                if (CurState != guideStatus)
                {
                    CurState = guideStatus;
                    Log.I("login", "获取到剧情引导的属性值:{0}，开启后续的游戏逻辑", guideStatus);
                    // Guide drama mode is on while the story value is still below DialogueEnd and
                    // off once it reaches or passes it.
                    GuideDramaMgr.NetMsgChangeGuideDramaing(guideStatus < (int)DialogueStaus.DialogueEnd);
                    UIMgr.SetLodingPlayStart(lodingState.DataLoadDone); //设置进度为数据加载完成,减少服务器压力
                }
                break;
            // 玩家名称改变
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_NAME:
                // The stored name is updated before the rename notification, so listeners that
                // read UserData already see the new name.
                userD.UpdateUserName(att.stringvalue);
                EventSysteam.Raise_AttributeNotify_Rename(ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_NAME, cityId, att.stringvalue);
                break;
            // 城市皮肤更新
            case ATTR_MSG_TYPE.ATTR_TYPE_CASTLE_FACE:
                // Castle-bound attributes only touch the castle when GetCastleInfoByGuid found it;
                // otherwise the update is dropped and only an error tag is logged.
                if (castle != null)
                {
                    Log.ETag("citydress", "Recv msg {0} level:{1}", ATTR_MSG_TYPE.ATTR_TYPE_CASTLE_FACE, castle.Level);
                    castle.ParseFace(att.stringvalue, cityId, castle.Pos);
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }

                break;
            // 城市改名
            case ATTR_MSG_TYPE.ATTR_TYPE_CITY_NAME:
                if (castle != null)
                {
                    castle.UpdateCityName(att.stringvalue);
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                // Raised outside the null check, so rename listeners are notified even when the
                // castle could not be found locally.
                EventSysteam.Raise_AttributeNotify_Rename(ATTR_MSG_TYPE.ATTR_TYPE_CITY_NAME, cityId, att.stringvalue);
                break;
            // 金币变化
            case ATTR_MSG_TYPE.ATTR_TYPE_GOLD:
                // Gold is written to UserData first, then broadcast, so UI readers get the new
                // amount.
                userD.UpdateUserGold(att.int32value);
                UIMgr.Instance.BroadcastGoldToUI();
                break;
            // 周成就点更新
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_WEEK_CONTRIBUTE:
                userD.UpdateUserAttribute_TWeek(att.int32value);
                break;

            // VIP经验
            case ATTR_MSG_TYPE.ATTR_TYPE_VIP_EXP:
                userD.UpdateUserVipPoint(att.int64value);
                break;
            // 新的VIP等级剩余时间
            case ATTR_MSG_TYPE.ATTR_TYPE_VIP_LEFT_TIME:
                userD.UpdateUserVipTime(att.int64value);
                break;
            // VIP等级
            case ATTR_MSG_TYPE.ATTR_TYPE_VIP_LEVEL:
                // A VIP level change also triggers the gold broadcast, so UI elements refreshed by
                // that call pick up the new level.
                userD.UpdateUserVipLv(att.int32value);
                UIMgr.Instance.BroadcastGoldToUI();
                break;
            // 超前引导
            case ATTR_MSG_TYPE.ATTR_TYPE_ADVANCE_FINISH_TIME:
                DataMgr.Instance.AdvanceFinishTime = att.int64value;
                break;
            //七天登录
            case ATTR_MSG_TYPE.ATTR_TYPE_SEVENL_TOGIN_DAY:
                SevenDayData.Instance.SetLoginDay(att.int32value);

                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LIMIT_ACTIVITIES_INSTANT_SCORE:
                LimitActivitiesData.Instance.UpLimitActivitiesScore(att.stringvalue);
                break;
            // 历史最高战力
            case ATTR_MSG_TYPE.ATTR_TYPE_MAX_POWER:
                userD.UpdateUserMaxPower(att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_CLIENT_ACTION:
                // UpdateProperty receives the attribute key, the value currently held and the new
                // value; here the current ClientAction string is passed as the old value.
                userD.UpdateProperty(UserGameDataAtt.ClientAction, userD.ClientAction, att.stringvalue);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_FIRST_PAY:
                // string.Empty is passed as the previous value, rather than the stored FirstPay
                // value.
                userD.UpdateProperty(UserGameDataAtt.FirstPay, string.Empty, att.stringvalue);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_FIRST_JOIN:
                // Only a value of exactly 1 clears the flag; 0, 2 or any other number leaves
                // HadNotJoinAlliance true.
                userD.HadNotJoinAlliance = (att.int32value != 1);
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UN_UPDATEPOWER, 0));
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_ZONE_BUY_TIMES_PERSON:
                userD.ZoneBuyTimes = att.int32value;
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UN_UPDATE_ZONEBUY_TIMES, 0));
                break;
            //# 玩家特权
            case ATTR_MSG_TYPE.ATTR_TYPE_PRIVILEGE:
                userD.Privilege = att.int32value;
                Log.D("ATTR_MSG_TYPE.ATTR_TYPE_PRIVILEGE");
                EventSysteam.RaiseUpdatePrivilege();
                break;
            // # 玩家特权经验
            case ATTR_MSG_TYPE.ATTR_TYPE_PRIVILEGE_EXP:
                userD.PrivilegeExp = att.int64value;
                EventSysteam.RaiseUpdatePrivilege();
                Log.D("ATTR_MSG_TYPE.ATTR_TYPE_PRIVILEGE_EXP");
                break;
            // 玩家头像属性
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_ICON:
                Log.DTag("player", "刷新玩家头像");
                // An empty string is logged and skipped. Any other text must be JSON holding
                // icon_id and end_time, or SetPlayerHeadIco fails while parsing.
                if (att.stringvalue != string.Empty)
                {
                    resMsg = JsonMapper.ToObject(att.stringvalue);
                    SetPlayerHeadIco(resMsg);
                }
                else
                {
                    Log.ETag("player", "ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_ICON,玩家头像信息为空");
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LOGIN_DAYS:
                userD.UpdateUserContinueLoginTime(att.int64value);
                break;
            // 日成就点更新
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_DAY_CONTRIBUTE:
                userD.UpdateUserAttribute_TDay(att.int32value);
                break;
            // 周成就点上限
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_WEEK_MAX_CONTRIBUTE:
                userD.UpdateUserAttribute_TWeek_Max(att.int32value);
                break;
            //协助次数
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_HELP_CONTRIBUTE:
                userD.Update_PLAYER_HELP_CONTRIBUTE(att.int32value);
                break;
            //领取任务次数
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_TASK_CONTRIBUTE:
                userD.Update_PLAYER_TASK_CONTRIBUTE(att.int32value);
                break;
            //捐赠物品次数
            case ATTR_MSG_TYPE.ATTR_TYPE_DONATE_ITEM_CONTRIBUTE:
                userD.Update_DONATE_ITEM_CONTRIBUTE(att.int32value);
                break;
            //捐赠金币次数
            case ATTR_MSG_TYPE.ATTR_TYPE_DONATE_GLOD_CONTRIBUTE:
                userD.Update_DONATE_GLOD_CONTRIBUTE(att.int32value);
                break;
            //捐赠粮草次数
            case ATTR_MSG_TYPE.ATTR_TYPE_DONATE_RES_CONTRIBUTE:
                userD.Update_DONATE_RES_CONTRIBUTE(att.int32value);
                break;
            //城防值
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_CONTRIBUTE:
                userD.UpdateUserAttribute_Num(att.int32value);
                break;
            //城防消耗(功勋)
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_EXPLOIT:
                userD.UpdateUserExploit(att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_POWER:
                userD.UpdateUserPower(att.int64value);
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UN_UPDATEPOWER, 0));
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_LEVEL:
                userD.UpdateUserLevel(att.int32value);
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UN_UPDATEPOWER, 0));
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LESSON_STEP:
                userD.UpdateUserLessonStep(att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_ID:
                // The league id is written to both UserData and LeagueData; the two calls keep
                // those copies in step.
                DataMgr.Instance.UserData.UpdateLeagueId(att.int32value);

                // Captured before UpdateUserLeagueID so the old and new ids can be compared below
                // to detect a join or a removal.
                int oldleagueId = DataMgr.Instance.LeagueData.SelfLeagueID;

                DataMgr.Instance.LeagueData.UpdateUserLeagueID(att.int32value);
                EventSysteam.RaiseLeaveOrJoinAlliance();
                // 主动地或被邀请地加入联盟

                if (oldleagueId == 0 && DataMgr.Instance.LeagueData.SelfLeagueID != 0)
                {
                    // Join transition. Example: old id 0 and new id 57 shows the prompt_info_26
                    // notice with the league name, refreshes open alliance pages with code 2, and
                    // requests league 57's info. A switch between two non-zero ids matches neither
                    // branch.
                    UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_26"), DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueName), false);

                    if (UIMgr.Instance.GetPage(EUIPage.UI_AllianceNew) != null || UIMgr.Instance.GetPage(EUIPage.UI_AllianceMain) != null)
                    {
                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UIALLIANCE_UPDATE, 2));
                    }
                    // 请求刷新此联盟的信息 
                    NetMgr.Instance.UINetAlliaceMsg.Send_GetLeagueInfo_Request_EX(DataMgr.Instance.LeagueData.SelfLeagueID);
                }
                else if (oldleagueId != 0 && DataMgr.Instance.LeagueData.SelfLeagueID == 0)
                {
                    // 被踢出联盟
                    UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_27"), false);
                    // Removal transition: a non-zero old id and a new id of 0 show the
                    // prompt_info_27 notice before the break-league handling.
                    DataMgr.Instance.LeagueData.SetBreakLeagueEvent();
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_TAG:
                userD.UpdateUser_LeagueTag(att.stringvalue);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_HELP_NUM:
                // The current AllianceHelpNum is passed as the old value alongside the new count,
                // then the alliance button is told to refresh.
                DataMgr.Instance.LeagueData.UserLeagueInfo.UpdateProperty(UserLeagueAtt.AllianceHelpNum, DataMgr.Instance.LeagueData.UserLeagueInfo.AllianceHelpNum, att.int32value);
                EventMgr.Instance.DispatchEvent<EButton>(new CoreEvent<EButton>(EventID.EVENT_BTN_ALLIANCE_BTN, EButton.BtnAlliance));
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_TIME_HELP_NUM:
                userD.UpdateUser_LeagueTIME_HELP_NUM(att.int32value);
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UIALLIANCE_STATE_UPDATE, 1));
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_CARD_HELP_NUM:
                userD.UpdateUser_LeagueCARD_HELP_NUM(att.int32value);
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UIALLIANCE_STATE_UPDATE, 2));
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_GIFT:
                DataMgr.Instance.LeagueData.UserLeagueInfo.UpdateProperty(UserLeagueAtt.AllianceLeagueGift, DataMgr.Instance.LeagueData.UserLeagueInfo.AllianceLeagueGift, att.int32value);
                EventMgr.Instance.DispatchEvent<EButton>(new CoreEvent<EButton>(EventID.EVENT_BTN_ALLIANCE_BTN, EButton.BtnAlliance));
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_CITY_LEVEL:
                if (castle != null)
                {
                    castle.UpdateCityLevel(cityId, att.int32value);
                    // Only the currently selected castle (CCastleGuid) fires the power-update
                    // event with code 1; level changes in other cities update data silently.
                    if (cityId == DataMgr.CCastleGuid)
                    {
                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UN_UPDATEPOWER, 1));
                    }
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_CITY_STATE:
                if (castle != null)
                {
                    // The raw int is cast to CastleState with no range check, and the city scene
                    // view is refreshed right after the state is stored.
                    castle.UpdateCityState((CastleState)(att.int32value));
                    CitySceneMgr.Instance.CityStateView(cityId);
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_PEOPLE:
                // Population, culture, relic, resource and hero-energy attributes carry JSON text
                // in stringvalue; the helpers below read fixed keys from it and throw if a key is
                // missing or not numeric.
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdatePopuMsg(resMsg, cityId);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_CULTURE:
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateCultureMsg(resMsg, cityId);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_RELIC_GOLD:
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateRelicsMsg(resMsg, cityId, Res_Type.OutputGold);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_RELIC_PEOPLE:
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateRelicsMsg(resMsg, cityId, Res_Type.OutputPopulation);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MILL_FOOD:
                if (castle != null)
                {
                    // The five mill attributes share UpdateCityWorkshop and differ only in the
                    // slot number: food 1, wood 2, stone 3, iron 4, silver 5.
                    castle.UpdateCityWorkshop(cityId, 1, att.int32value);
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MILL_WOOD:
                if (castle != null)
                {
                    castle.UpdateCityWorkshop(cityId, 2, att.int32value);
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MILL_STONE:
                if (castle != null)
                {
                    castle.UpdateCityWorkshop(cityId, 3, att.int32value);
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MILL_IRON:
                if (castle != null)
                {
                    castle.UpdateCityWorkshop(cityId, 4, att.int32value);
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MILL_SILVER:
                if (castle != null)
                {
                    castle.UpdateCityWorkshop(cityId, 5, att.int32value);
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MarchingMaxcount:
                if (castle != null)
                {
                    castle.SetMaxMarchCount(att.int32value);
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_FOOD:
                // All six resource types go through SetUpdateResMsg with their own Res_Type, so
                // the same JSON keys are expected for each.
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateResMsg(resMsg, cityId, Res_Type.food);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_WOOD:
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateResMsg(resMsg, cityId, Res_Type.wood);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_STONE:
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateResMsg(resMsg, cityId, Res_Type.stone);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_IRON:
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateResMsg(resMsg, cityId, Res_Type.iron);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_SILVER:
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateResMsg(resMsg, cityId, Res_Type.sliver);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MANA:
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateResMsg(resMsg, cityId, Res_Type.magic);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_HERO_ENERGY:
                resMsg = JsonMapper.ToObject(att.stringvalue);
                SetUpdateHeroPoint(resMsg);
                break;
            // 城市的部队容积
            case ATTR_MSG_TYPE.ATTR_TYPE_ARMY_MAX_NUM:
                // Capacity attributes pass cityId straight to DataMgr without the castle null
                // check used by the castle-bound cases.
                DataMgr.Instance.UpdateCityTroopMaxNum(cityId, att.int64value);
                break;
            // 城市已经使用部队容量
            case ATTR_MSG_TYPE.ATTR_TYPE_CORRESPOND_TROOP_SPACE:
                DataMgr.Instance.UpdateCityTroopSize(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_TRAP_MAX_NUM:
                DataMgr.Instance.UpdateCityTrapMaxNum(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_CORRESPOND_TRAP_SPACE:
                DataMgr.Instance.UpdateCityTrapSize(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_HURT_MAX_NUM:
                DataMgr.Instance.UpdateCityHurtMaxNum(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_REPAIR_MAX_NUM:
                DataMgr.Instance.UpdateCityHurtTrapMaxNum(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MAX_MARCH_QUEUE:
                DataMgr.Instance.UpdateCityTimeQueueCount(cityId, TimeQueueType.March, att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_HAS_DESTROYED:
                DataMgr.Instance.LeagueData.LeagueDestoryed();
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_IN_LEAGUE_RANGE:
                if (castle != null)
                {
                    castle.LeagueRange = att.int32value;
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_RANK:

                DataMgr.Instance.UserData.UpdateUserLeagueRank(att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv1_infantryman_Train_Cost:
                // The buff key is two digits: tier first (from Lv1 to Lv4), then unit (infantryman
                // 1, archer 2, knight 3, equipment 4). For example, Lv3 knight becomes "33".
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "11", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv1_archer_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "12", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv1_knight_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "13", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv1_equipment_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "14", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv2_infantryman_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "21", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv2_archer_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "22", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv2_knight_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "23", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv2_equipment_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "24", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv3_infantryman_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "31", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv3_archer_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "32", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv3_knight_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "33", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv3_equipment_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "34", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv4_infantryman_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "41", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv4_archer_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "42", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv4_knight_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "43", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Lv4_equipment_Train_Cost:
                DataMgr.Instance.UpdateCityBuffAttri(cityId, "44", att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MAGIC_DUST:
                userD.UpdateUserMagicDust(att.int32value);
                break;
            // 当前佣兵数量
            case ATTR_MSG_TYPE.ATTR_TYPE_LEFT_HIRE_TRIBE_CAP:
                if (castle != null)
                {
                    // The remaining hire count goes to both the castle and EmployBarianMgr, but
                    // only when the castle exists. The max cap below is written to both places
                    // unconditionally.
                    castle.Left_Barbarian_Hire_Num = att.int64value;
                    EmployBarianMgr.Instance.City_LeftCAP = att.int64value;
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            // 最大佣兵数量
            case ATTR_MSG_TYPE.ATTR_TYPE_HIRE_TRIBE_MAX_CAP:
                DataMgr.Instance.UpdateCityMaxHireNum(cityId, att.int64value);
                EmployBarianMgr.Instance.City_MaxCAP = att.int64value;
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEAGUE_HIRE_MAX_NUM:
                DataMgr.Instance.UpdateCityMaxLHireNum(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_LEFT_LEAGUE_HIRE_CAP:
                DataMgr.Instance.UpdateCityCurLHireNum(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_ISNEWNAME:
                // Any non-zero value sets NewName to true.
                ChatSytemData.Instance.NewName = !(att.int32value == 0);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_DAY_TIME_HELP_CONTRIBUTE:
                DataMgr.Instance.LeagueData.HelpRewards.UpdateScheduleContribute(att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_DAY_CARD_HELP_CONTRIBUTE:
                DataMgr.Instance.LeagueData.HelpRewards.UpdateMagicContribute(att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MAX_AID_CAP:
                DataMgr.Instance.UpdateCity_MAX_AID_CAP(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_CUR_AID_NUM:
                DataMgr.Instance.UpdateCityCurAid(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_PRACTICE_ARMY:
                // The flag passed is true when the value is 0, and only in that case are the
                // city's armies reloaded.
                DataMgr.Instance.UpdatePRACTICE_ARMY(cityId, att.int32value == 0);
                if (att.int32value == 0)
                {
                    CityArmyMgr.Instance.LoadArmys();
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_ADD_SCOUT:
                ReconMgr.Instance.Set_Scout_consume(att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_WEIGHT_ADD:
                DataMgr.Instance.UpdateCityWeightAdd(cityId, att.int64value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Monster_March_Speed_Increase:
                DataMgr.Instance.UpdateCityMonsterMarchSpeed(cityId, att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_Trade_March_Speed_Increase:
                DataMgr.Instance.UpdateCityTradeMarchSpeed(cityId, att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MARCH_SPEED_ADD:
                DataMgr.Instance.UpdateCityTroopSpeed(cityId, att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_March_Speed_Increase:
                DataMgr.Instance.UpdateCityMarchSpeed(cityId, att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_HERO_FACE:
                // Updates the current hero's face directly and raises the face-change event with
                // the same value; heroId is not used here.
                HeroMgr.Instance.CurrentHeroInfo.heroFace = att.int32value;
                EventSysteam.Raise_Change_Face(att.int32value);
                break;
            #region 英雄属性

            case ATTR_MSG_TYPE.ATTR_TYPE_HERO_LEVEL:
                // Hero attributes are routed by the heroId argument. Skill attributes 1 to 3 pass
                // their stringvalue with the matching slot index.
                HeroMgr.Instance.UpdateLv(heroId, att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_HERO_EXP:
                HeroMgr.Instance.UpdateExpLv(heroId, att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL1:
                HeroMgr.Instance.UpdateHeroSkill(heroId, 1, att.stringvalue);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL2:
                HeroMgr.Instance.UpdateHeroSkill(heroId, 2, att.stringvalue);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL3:
                HeroMgr.Instance.UpdateHeroSkill(heroId, 3, att.stringvalue);
                break;


            #endregion
            case ATTR_MSG_TYPE.ATTR_TYPE_HAS_NEW_HERO_EVENT:
                if (castle != null)
                {
                    // HasNewHero is set on the castle only if it was found, but the user-level
                    // hero state below is updated in every case.
                    castle.HasNewHero = att.int32value;
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                DataMgr.Instance.UpdateUserHeroState(att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_HELP_RECISE:
                NetMgr.Instance.UINetAlliaceMsg.UpHelpState(att.int32value);
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_HAS_NEW_CARD_HELP:
                NetMgr.Instance.UINetMagicMsg.IsShowHelpCard = att.int32value > 0;
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_CITY_BUFF_NUM:
                if (castle != null)
                {
                    // Both buff attributes raise the same event; the pair key (1 for city buff, 2
                    // for magic buff) lets listeners tell them apart.
                    castle.CityBuffType = new KeyValuePair<int, int>(1, att.int32value);
                    EventMgr.Instance.DispatchEvent<KeyValuePair<int, int>>(new CoreEvent<KeyValuePair<int, int>>(EventID.EVENT_UI_CITYBUFFCHANGED,
                    castle.CityBuffType));
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            case ATTR_MSG_TYPE.ATTR_TYPE_MAGIC_BUFF_NUM:
                if (castle != null)
                {
                    castle.CityMagicType = new KeyValuePair<int, int>(2, att.int32value);
                    EventMgr.Instance.DispatchEvent<KeyValuePair<int, int>>(new CoreEvent<KeyValuePair<int, int>>(EventID.EVENT_UI_CITYBUFFCHANGED,
                    castle.CityMagicType));
                }
                else
                {
                    Log.ETag("castle", "can not found castle:{0} fieldtype {1}", cityId, att.fieldType);
                }
                break;
            default:
                // && binds tighter than ||, so this matches field types 200 through 213, plus 542
                // and 575. Those go to the generic buff overload with both numeric values; any
                // other unmatched type is silently ignored.
                if (att.fieldType >= 200 && att.fieldType <= 213 || att.fieldType == 542 || att.fieldType == 575)
                {
                    DataMgr.Instance.UpdateCityBuffAttri(cityId, att.fieldType, att.int32value, att.int64value);
                }
                break;
        }
    }
    /// <summary>
    /// 设置玩家头像信息
    /// </summary>
    /// <param name="resMsg"></param>
    public static void SetPlayerHeadIco(JsonData resMsg)
    {
        // Both fields are read through ToString and int.Parse, so each must be present and hold an
        // integer within int range.
        DataMgr.Instance.UpdatePlayerHeadIcoInfo(int.Parse(resMsg["icon_id"].ToString()), int.Parse(resMsg["end_time"].ToString()));
    }
    /// <summary>
    /// 设置已占领土地  
    /// </summary>
    /// <param name="cityId"></param>
    /// <param name="lands"></param>
    public static void SetCityLandMsgList(int cityId, List<city_land_info> lands)
    {
        UserCastleInfo city = DataMgr.Instance.GetCastleInfoByGuid(cityId);
        if (city != null)
        {
        }
    }
    /// <summary>
    /// 复制行军信息到行军字典并且将行军信息转化为另外的角色本地行军信息 
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static marchinfo CopyAndAddMarchInfo(proto.new_message.MarchInfo info)
    {
        // 使用英雄当前速度修正路线时间
        marchinfo minfo = new marchinfo(info);
        // Speed conversion runs on the new object before it is stored, so the dictionary never
        // holds the unconverted copy.
        UIUsefulTool.ConvertMarchSpeedInfo(minfo);
        DataMgr.Instance.AddmarchInfoDictionary(minfo);
        // Returns the entry looked up by march_id after the add, not minfo itself, so the caller
        // works on whatever object the dictionary holds for that id.
        marchinfo DicMinfo = DataMgr.Instance.marchingInfoDictionary[(int)info.march_id];
        return DicMinfo;
    }
    /// <summary>
    /// 行军状态操作 
    /// </summary>
    public static void Update_march_event(proto.new_message.MarchInfo info, int enventNum)
    {
        marchinfo minfo = CopyAndAddMarchInfo(info);
        // The event is set on the stored entry, so other holders of that dictionary entry see the
        // same march_event.
        minfo.march_event = (March_EventType)enventNum;

        // When a scene army object already exists for this march id, it is told to run its task
        // and none of the type-specific branches below run.
        if (KindomSceneMgr.Instance.RoadArmyInfo_GO.ContainsKey((int)info.march_id))
        {
            KindomSceneMgr.Instance.RoadArmyInfo_GO[(int)info.march_id].Army.execute_Task();
        }
        else
        {
            if (info.Mtype == (int)march_Type.attack_back)
            {
                // For an attack return, a fresh marchinfo replaces the dictionary entry and gets
                // its speed adjusted via Army_speed_up. The minfo variable still refers to the
                // earlier object, which is what the checks at the end of the method read.
                marchinfo new_march_info = new marchinfo(info);
                DataMgr.Instance.marchingInfoDictionary[new_march_info.marchID] = new_march_info;
                DataMgr.Instance.Army_speed_up(new_march_info);
                //需要等待源点和目标点状态修改改为空闲闲后才能创建行军返回队列
                TimerMgr.Instance.AddTimer(() =>
                {
                    // Runs after the 8f delay and only acts if a return army object for this march
                    // id exists by then.
                    if (KindomSceneMgr.Instance.RoadArmyInfo_Back.ContainsKey((int)info.march_id))
                    {
                        KindomSceneMgr.Instance.RoadArmyInfo_Back[(int)info.march_id].Army.execute_Task();
                    }
                    return false;
                }, 
                8f, 0, 0); 
            }
            else if (info.Mtype == (int)march_Type.station_go)
            {
                // For a station march, the camp and resource tag at the source point are removed
                // for this march id before the outgoing march view is created.
                Log.DTag("march", "创建驻扎行军队列src:({0},{1}),target:({2},{3}),marchId:{4}",
                info.sourceX, info.sourceY, info.TargetX, info.TargetY, info.march_id);
                KindomSceneMgr.Instance.Remove_camp_bymarchid(new Vctor2(info.sourceX, info.sourceY), (int)info.march_id);
                KindomSceneMgr.Instance.Remove_Res_Tag(new Vctor2(info.sourceX, info.sourceY), (int)info.march_id);
                KindomSceneMgr.Instance.CreateMarchGoMapView((int)info.march_id);
            }
            else if (info.Mtype == (int)march_Type.station_stay)
            {
                // For a stationed march, the camp marker is placed at the target point, not the
                // source.
                Log.DTag("march", "创建驻扎帐篷坐标点:({0},{1}),marchId:{2}", info.TargetX, info.TargetY, info.march_id);
                //set color 仍然需要设置资源点状态， 否则在被采集的时候看不到
                KindomSceneMgr.Instance.Set_marching_Camp(new Vctor2(info.TargetX, info.TargetY), (int)info.march_id, true);
            }
            else
            {
                // Any other march type without a scene object is only logged.
                Log.ETag("march", "找不到行军队列{0} 类型 {1},并未做任何处理", info.march_id, (march_Type)(info.Mtype));
            }
        }
        // && binds tighter than ||, so the condition reads: (event is attack and type is none of
        // the five stay types) or event is Monster_die. Example: attack on station_stay fails the
        // first part and draws no return view, while Monster_die draws one for any type.
        if (minfo.march_event == March_EventType.attack && minfo.MType != march_Type.station_stay && minfo.MType != march_Type.resource_stay
            && minfo.MType != march_Type.march_massing_stay && minfo.MType != march_Type.aid_army_stay 
            && minfo.MType != march_Type.excavate_relic_stay || minfo.march_event == March_EventType.Monster_die
            )
        {
            KindomSceneMgr.Instance.CreateMarchBackMapView((int)info.march_id, true);
        }
        else if (minfo.march_event == March_EventType.allDie)
        {
            // A march whose troops all died is dropped from the march dictionary, and no return
            // view is created.
            DataMgr.Instance.marchingInfoDictionary.Remove((int)info.march_id);
        }
    }

    public static int Asc(string character)
    {
        // Only a one-character string is accepted; the result is the first byte from ASCII
        // encoding, e.g. "A" gives 65. Longer or empty strings throw, and a null argument fails on
        // Length.
        if (character.Length == 1)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            int intAsciiCode = (int)encoding.GetBytes(character)[0];
            return (intAsciiCode);
        }
        else
        {
            throw new Exception("Character is not valid.");
        }
    }
    /// <summary>
    ///  服务器前端定义争取操作类型   
    /// </summary>
    /// <param name="notify"></param>
    /// <returns></returns>
    public static TimeQueueType ConvertProtoOperateType(int notify)
    {
        // Unlisted server codes, and OPT_NONE, map to TimeQueueType.None.
        TimeQueueType ntype = TimeQueueType.None;
        switch (notify)
        {
            case (int)opera.OPT_NONE: break;
            case (int)opera.OPT_CREATE_BUILD: ntype = TimeQueueType.Building; break;
            case (int)opera.OPT_CREATE_TROOP: ntype = TimeQueueType.Troop; break;
            case (int)opera.OPT_CREATE_TRAP: ntype = TimeQueueType.Trap; break;
            case (int)opera.OPT_CREATE_EQUIP: ntype = TimeQueueType.Equip; break;
            case (int)opera.OPT_SCIENCE: ntype = TimeQueueType.Develop; break;
            case (int)opera.OPT_RECOVER_TROOP: ntype = TimeQueueType.Recover_Troop; break;
            case (int)opera.OPT_RECOVER_TRAP: ntype = TimeQueueType.Recover_Trap; break;
            case (int)opera.OPT_UNLOCK_LAND: ntype = TimeQueueType.UnlockLand; break;
            case (int)opera.OPT_CHANGE_RACE: ntype = TimeQueueType.Change_Race; break;
            case (int)opera.OPT_CREATE_JINGBING: ntype = TimeQueueType.Recruit_Army; break;
            case (int)opera.OPT_SPEEDUP_DAILY_POINT: ntype = TimeQueueType.Daily_Task_Speed_Up; break;
            case (int)opera.OPT_SPEEDUP_LEAGUE_POINT: ntype = TimeQueueType.League_Task_Speed_Up; break;
            case (int)opera.OPT_SPEEDUP_VIP_POINT: ntype = TimeQueueType.Vip_Task_Speed_Up; break;
            case (int)opera.OPT_ALLIANCE_HELP: ntype = TimeQueueType.AllianceHeroHelp; break;
            // Deletions share the Building queue with construction, so a Delete_Build sent as
            // OPT_DELETE_BUILD comes back as Building.
            case (int)opera.OPT_DELETE_BUILD: ntype = TimeQueueType.Building; break;
        }
        return ntype;
    }

    /// <summary>
    /// 客户端定义任务类型 
    /// </summary>
    /// <param name="type"></param>

    public static int ConvertTimeQueueType(TimeQueueType type)
    {
        // Reverse mapping to server codes. AllianceHeroHelp and None have no case here and yield
        // 0.
        int opType = 0;
        switch (type)
        {
            case TimeQueueType.Building: opType = (int)opera.OPT_CREATE_BUILD; break;
            case TimeQueueType.Troop: opType = (int)opera.OPT_CREATE_TROOP; break;
            case TimeQueueType.Trap: opType = (int)opera.OPT_CREATE_TRAP; break;
            case TimeQueueType.Equip: opType = (int)opera.OPT_CREATE_EQUIP; break;
            case TimeQueueType.Develop: opType = (int)opera.OPT_SCIENCE; break;
            case TimeQueueType.UnlockLand: opType = (int)opera.OPT_UNLOCK_LAND; break;
            case TimeQueueType.Change_Race: opType = (int)opera.OPT_CHANGE_RACE; break;
            case TimeQueueType.Delete_Build: opType = (int)opera.OPT_DELETE_BUILD; break;
            case TimeQueueType.Daily_Task_Speed_Up: opType = (int)opera.OPT_SPEEDUP_DAILY_POINT; break;
            case TimeQueueType.League_Task_Speed_Up: opType = (int)opera.OPT_SPEEDUP_LEAGUE_POINT; break;
            case TimeQueueType.Vip_Task_Speed_Up: opType = (int)opera.OPT_SPEEDUP_VIP_POINT; break;
            case TimeQueueType.Recruit_Army: opType = (int)opera.OPT_CREATE_JINGBING; break;
            default:
                // The two recovery types are handled in a nested switch inside the default branch;
                // the result is the same as listing them above.
                switch (type)
                {
                    case TimeQueueType.Recover_Troop: opType = (int)opera.OPT_RECOVER_TROOP; break;
                    case TimeQueueType.Recover_Trap: opType = (int)opera.OPT_RECOVER_TRAP; break;
                    default: opType = 0; break;
                }
                break;
        }
        return opType;
    }

    /// <summary>
    /// 拷贝MarchInfo信息
    /// </summary>
    /// <param name="minfo"></param>
    /// <param name="info"></param>
    public static void Convert_BarMarchInfo(marchinfo minfo, ref marchinfo info)
    {
        // Copies identity, timing, hero, type and position fields from minfo into info. Fields not
        // listed here keep whatever info already had.
        info.UserID = minfo.UserID;
        info.user_icon = minfo.user_icon;
        info.UserName = minfo.UserName;
        info.league_id = minfo.league_id;
        info.marchID = minfo.marchID;

        info.left_time = minfo.left_time;
        info.total_time = minfo.total_time;
        info.HeroID = minfo.HeroID;
        info.Face_id = minfo.Face_id;
        info.MType = minfo.MType;

        info.Source = minfo.Source;
        info.Target = minfo.Target;
        info.Kingdom_id = minfo.Kingdom_id;
        // Both lists are rebuilt as new lists, so adding or removing items later does not affect
        // the source lists; the elements themselves are added as they are. A null or empty source
        // list yields an empty list, never null.
        info.Alist = new List<Army_Info>();
        if (minfo.Alist != null && minfo.Alist.Count > 0)
        {
            for (int i = 0; i < minfo.Alist.Count; i++)
            {
                info.Alist.Add(minfo.Alist[i]);
            }
        }
        info.Rlist = new List<Collect_Res>();
        if (minfo.Rlist != null && minfo.Rlist.Count > 0)
        {
            for (int i = 0; i < minfo.Rlist.Count; i++)
            {
                info.Rlist.Add(minfo.Rlist[i]);
            }
        }
    }
    #region 联盟功能相关数据处理
    /// <summary>
    /// 设置联盟基础信息
    /// </summary>
    /// <param name="msg"></param>
    public static UserLeague SetLeagueMsgInfo(league_base_info msg)
    {
        // A null message returns null. Otherwise a new UserLeague is filled field by field, and
        // keyed properties go through UpdateProperty with the fresh object's current value as the
        // old value.
        UserLeague uLeague = null;
        if (msg != null)
        {
            uLeague = new UserLeague();
            uLeague.LeagueID = (int)msg.league_id;
            uLeague.LeagueServerID = (int)msg.league_kingdom;
            uLeague.UpdateProperty(UserLeagueAtt.LeagueName, uLeague.LeagueName, msg.league_name);
            uLeague.UpdateProperty(UserLeagueAtt.LeagueTag, uLeague.LeagueTag, msg.league_tag);
            uLeague.LeagueTitle = msg.league_title;
            uLeague.UpdateProperty(UserLeagueAtt.LeagueLevel, uLeague.LeagueLevel, msg.league_level);
            // 联盟旗帜信息
            uLeague.LeagueFlag = new LeagueFlagInfo(msg.league_emblem);

            //联盟宣言
            uLeague.LeagueManifesto = msg.league_declar;
            // 创建时间
            uLeague.LeagueCreatTime = msg.league_createtime;
            // Only a value of exactly 1 turns auto-accept on.
            uLeague.IsAutoAccept = msg.league_autoaccept == 1 ? true : false;
            // 联盟总战力
            uLeague.LeaguePower = msg.league_power;
            // 联盟成员数量
            uLeague.UpdateProperty(UserLeagueAtt.LeagueMebCount, uLeague.LeagueMebCount, msg.league_mbercount);
            // 联盟等级名称
            uLeague.LeagueRackName = SetLeagueRankName(msg.league_rank);
            // 盟主ID
            uLeague.LeaderUserID = (int)msg.leader_userid;
            // 盟主名 
            uLeague.LeaderName = msg.leader_name;
            // 盟主战力 
            uLeague.LeaderPower = msg.leader_power;
            //盟主头像  
            uLeague.LeaderIconID = msg.leader_iconid;

            uLeague.UpdateProperty(UserLeagueAtt.Language, uLeague.LeagueLanguage, msg.league_language);
            uLeague.LeagueColor = msg.league_army_color;
        }
        return uLeague;
    }

    /// <summary>
    /// 设置联盟基础信息-附带城市数据
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public static UserLeague SetLeagueMsgInfo(league_base_info_ex msg)
    {
        // Same base fields as the overload above, followed by the extended castle data that is
        // parsed from the JSON text in msg.reverse.
        UserLeague uLeague = null;
        if (msg != null)
        {
            uLeague = new UserLeague();
            uLeague.LeagueID = (int)msg.base_info.league_id;
            uLeague.LeagueServerID = (int)msg.base_info.league_kingdom;
            uLeague.UpdateProperty(UserLeagueAtt.LeagueName, uLeague.LeagueName, msg.base_info.league_name);
            uLeague.UpdateProperty(UserLeagueAtt.LeagueTag, uLeague.LeagueTag, msg.base_info.league_tag);
            uLeague.LeagueTitle = msg.base_info.league_title;
            uLeague.UpdateProperty(UserLeagueAtt.LeagueLevel, uLeague.LeagueLevel, msg.base_info.league_level);
            // 联盟旗帜信息
            uLeague.LeagueFlag = new LeagueFlagInfo(msg.base_info.league_emblem);

            //联盟宣言
            uLeague.LeagueManifesto = msg.base_info.league_declar;
            // 创建时间
            uLeague.LeagueCreatTime = msg.base_info.league_createtime;
            uLeague.IsAutoAccept = msg.base_info.league_autoaccept == 1 ? true : false;
            // 联盟总战力
            uLeague.LeaguePower = msg.base_info.league_power;
            // 联盟成员数量
            uLeague.UpdateProperty(UserLeagueAtt.LeagueMebCount, uLeague.LeagueMebCount, msg.base_info.league_mbercount);
            // 联盟等级名称
            uLeague.LeagueRackName = SetLeagueRankName(msg.base_info.league_rank);
            // 盟主ID
            uLeague.LeaderUserID = (int)msg.base_info.leader_userid;
            // 盟主名 
            uLeague.LeaderName = msg.base_info.leader_name;
            // 盟主战力 
            uLeague.LeaderPower = msg.base_info.leader_power;
            //盟主头像  
            uLeague.LeaderIconID = msg.base_info.leader_iconid;

            uLeague.UpdateProperty(UserLeagueAtt.Language, uLeague.LeagueLanguage, msg.base_info.league_language);

            uLeague.LeagueColor = msg.base_info.league_army_color;

            // The member cap comes from base_info here; the base-only overload never sets it.
            uLeague.UpdateProperty(UserLeagueAtt.MaxMemeber, uLeague.MaxMemeber, msg.base_info.max_count);

            // Every key read without a Contains check below is required; a missing key or a
            // non-numeric value throws instead of leaving a default.
            JsonData castleInfo = JsonMapper.ToObject(msg.reverse);

            // Numbers are read through ToString and then parsed, so they work whether the JSON
            // stores them as numbers or as numeric strings.
            uLeague.UpdateProperty(UserLeagueAtt.LeagueGold, uLeague.LeagueGold, long.Parse(castleInfo["u_capital"].ToString()));
            // 联盟等级
            uLeague.LeagueMaxLevel = int.Parse(castleInfo["max_level"].ToString());
            // 经验
            uLeague.UpdateProperty(UserLeagueAtt.leagueContract, uLeague.leagueContract, long.Parse(castleInfo["indenture"].ToString()));
            uLeague.leagueDraft = long.Parse(castleInfo["manuscript"].ToString());
            // 0：中立，1：敌对，2：和平
            uLeague.UpdateProperty(UserLeagueAtt.LeagueCastle_State, uLeague.LeagueCastle_State, int.Parse(castleInfo["castle_state"].ToString()));

            // The three time fields are plain int assignments, not UpdateProperty calls.
            uLeague.Castle_Exile_Time = int.Parse(castleInfo["last_exile_time"].ToString());
            uLeague.UpdateProperty(UserLeagueAtt.LeagueWar_Count, uLeague.LeagueWar_Count, int.Parse(castleInfo["fight_count"].ToString()));
            uLeague.Last_COMMENT_Time = int.Parse(castleInfo["last_comment"].ToString());
            uLeague.Last_GROUP_BUY_Time = int.Parse(castleInfo["last_buy"].ToString());
            uLeague.Last_REFESH_PRICE_Time = int.Parse(castleInfo["last_fresh"].ToString());
            // 城建
            uLeague.UpdateProperty(UserLeagueAtt.League_City_Power, uLeague.League_City_Power, long.Parse(castleInfo["city_power"].ToString()));
            uLeague.UpdateProperty(UserLeagueAtt.League_Army_Power, uLeague.League_Army_Power, long.Parse(castleInfo["army_power"].ToString()));
            uLeague.UpdateProperty(UserLeagueAtt.League_Army_Count, uLeague.League_Army_Count, long.Parse(castleInfo["army_count"].ToString()));

            // league_local and boom_data are read as text and parsed a second time, so the server
            // must send them as embedded JSON strings, not as nested objects.
            JsonData castlePos = JsonMapper.ToObject(castleInfo["league_local"].ToString());
            uLeague.Castle_KindID = int.Parse(castlePos["kingdom"].ToString());
            uLeague.Castle_Pos = new Vctor2(int.Parse(castlePos["gridX"].ToString()), int.Parse(castlePos["gridY"].ToString()));

            JsonData leaguePeopleInfo = JsonMapper.ToObject(castleInfo["boom_data"].ToString());
            uLeague.UpdateProperty(UserLeagueAtt.Max_leaguePeople, uLeague.Max_leaguePeople, long.Parse(leaguePeopleInfo["max_population"].ToString()));
            uLeague.leaguePeople = long.Parse(leaguePeopleInfo["cur_population"].ToString());
            // Converts the hourly output to a per-second rate. Example: hour_output 7200 gives
            // 7200 / 3600 = 2 people per second.
            uLeague.People_Recove_H_TO_S = float.Parse(leaguePeopleInfo["hour_output"].ToString()) / 3600;
            //摧毁记录
            uLeague.LoseInfo.UpLoseInfo(castleInfo["loseinfo"]);
            // Records Unity's Time.time at the moment of parsing, alongside the per-second rate.
            uLeague.gameRunTime = Time.time;

            // The gift, level and power requirement keys are optional and are applied only when
            // present; otherwise the object keeps its defaults.
            if (castleInfo.Contains("gift_point"))
            {
                uLeague.GiftExp = long.Parse(castleInfo["gift_point"].ToString());
            }

            if (castleInfo.Contains("gift_level"))
            {
                uLeague.GiftLevel = int.Parse(castleInfo["gift_level"].ToString());
            }

            if (castleInfo.Contains("need_level"))
            {
                uLeague.JoinAllianceNeedLevel = int.Parse(castleInfo["need_level"].ToString());
            }

            if (castleInfo.Contains("need_power"))
            {
                uLeague.JoinAllianceNeedPower = int.Parse(castleInfo["need_power"].ToString());
            }
        }
        return uLeague;
    }

    /// <summary>
    /// 设置联盟等级名称
    /// </summary>
    /// <param name="rlistMsg"></param>
    /// <returns></returns>
    public static string[] SetLeagueRankName(List<league_rank_info> rlistMsg)
    {
        // Fixed size of five; each entry goes to index rank_level - 1, so rank levels must be 1 to
        // 5 or the write throws. Slots with no matching entry stay null.
        string[] rankName = new string[5];
        for (int i = 0; i < rlistMsg.Count; i++)
        {
            // Default ranks use the localized key built from the level. Example: rank_level 2 with
            // is_default 1 stores the text for "union_rank_2" at index 1, and a custom rank stores
            // rank_name as sent.
            rankName[rlistMsg[i].rank_level - 1] = rlistMsg[i].is_default == 1 ? I18N.T(string.Format("union_rank_{0}", rlistMsg[i].rank_level)) : rlistMsg[i].rank_name;
        }
        return rankName;
    }

    /// <summary>
    /// 设置联盟旗帜信息
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public static LeagueFlagInfo SetFlagMsgInfo(league_flag_info msg)
    {
        // A null message logs a warning and returns null; otherwise the three color sub-objects
        // must be non-null.
        LeagueFlagInfo lflag = null;
        if (msg != null)
        {
            lflag = new LeagueFlagInfo();
            // Slots 0 to 6 hold form, pattern, background color types 1 and 2, icon, icon color
            // type and effect, in that order; the arrays must already be sized by the
            // LeagueFlagInfo constructor.
            lflag.flag_value_id[0] = msg.flag_form;
            lflag.flag_value_id[1] = msg.flag_pattern;
            lflag.flag_value_id[2] = msg.flag_bf_color1.color_type;
            lflag.flag_value_id[3] = msg.flag_bf_color2.color_type;
            lflag.flag_value_id[4] = msg.flag_icon;
            lflag.flag_value_id[5] = msg.flag_icon_color.color_type;
            lflag.flag_value_id[6] = msg.flag_effect;
            // Each color's r, g and b go into index 0, 1 and 2 of its own array.
            lflag.bg_color1[0] = msg.flag_bf_color1.color_r;
            lflag.bg_color1[1] = msg.flag_bf_color1.color_g;
            lflag.bg_color1[2] = msg.flag_bf_color1.color_b;
            lflag.bg_color2[0] = msg.flag_bf_color2.color_r;
            lflag.bg_color2[1] = msg.flag_bf_color2.color_g;
            lflag.bg_color2[2] = msg.flag_bf_color2.color_b;
            lflag.Logo_color[0] = msg.flag_icon_color.color_r;
            lflag.Logo_color[1] = msg.flag_icon_color.color_g;
            lflag.Logo_color[2] = msg.flag_icon_color.color_b;
        }
        else
        {
            Log.W("league_flag_info 信息为空！");
        }
        return lflag;
    }


    #endregion
    /// <summary>
    /// 设置科技信息
    /// </summary>
    /// <param name="tMsg"></param>
    /// <returns></returns>
    public static CityTechInfo SetTechMsgInfo(proto.new_message.technology_info tMsg)
    {
        // A null message logs a warning and returns null.
        CityTechInfo techinfo = null;
        if (tMsg != null)
        {
            techinfo = new CityTechInfo();
            techinfo.ID = (int)tMsg.tech_id;
            techinfo.PosNum = (int)tMsg.tech_position;
            // Level is tech_level when the develop state is DOING and tech_level - 1 otherwise.
            // Example: tech_level 5 gives 5 while developing and 4 in any other state.
            techinfo.Level = tMsg.develop_state != (int)proto.new_message.INTERNAL_STATE.INTERNAL_STATE_DOING ? tMsg.tech_level - 1 : tMsg.tech_level;
            techinfo.ReseCity = (int)tMsg.develop_city_id;
            techinfo.ReseState = tMsg.develop_state;
        }
        else
        {
            Log.W("technology_info 信息为空！");
        }
        return techinfo;
    }

    public static void SetUpdatePopuMsg(JsonData resMsg, int cityId)
    {
        // Reads cur_population, hour_output and max_population; hour_output is parsed as int while
        // the other two are long.
        DataMgr.Instance.UpdateCityPopu(cityId, long.Parse(resMsg["cur_population"].ToString()), int.Parse(resMsg["hour_output"].ToString()), long.Parse(resMsg["max_population"].ToString()));

        // The progress-bar event (code 2) fires only for the currently selected castle.
        if (cityId == DataMgr.CCastleGuid)
        {
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UI_PROGRESS_BAR, 2));
        }
    }

    public static void SetUpdateResMsg(JsonData resMsg, int cityId, Res_Type rType)
    {
        // All five keys are required, and each goes through int.Parse or long.Parse as shown.
        DataMgr.Instance.UpdateCityRes(cityId, rType, long.Parse(resMsg["res_current_value"].ToString()), int.Parse(resMsg["res_hour_output"].ToString()),
            long.Parse(resMsg["res_store_max"].ToString()), int.Parse(resMsg["res_store_protect"].ToString()), int.Parse(resMsg["res_keep_cost"].ToString()));
        if (cityId == DataMgr.CCastleGuid)
        {
            // For the current castle, magic raises its own value event and every other resource
            // raises the power event with code 3; other cities get no event.
            if (rType == Res_Type.magic)
            {
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UI_MAGIC_VALUE_UPDATE, 0));
            }
            else
            {
                EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventID.EVENT_UN_UPDATEPOWER, 3));
                //资源更新
            }
        }
    }

    public static void SetUpdateCultureMsg(JsonData resMsg, int cityId)
    {
        // Logs the whole payload before parsing, so a failing parse still leaves the raw JSON in
        // the culture log.
        Log.DTag("culture", "resMsg:{0}", resMsg.ToJson());

        // Four keys are required: cur_value as long, and hour_output, output_add and
        // accumulated_culture as int.
        DataMgr.Instance.UpdateCityCulture(cityId, long.Parse(resMsg["cur_value"].ToString()), int.Parse(resMsg["hour_output"].ToString()), int.Parse(resMsg["output_add"].ToString()), int.Parse(resMsg["accumulated_culture"].ToString()));
    }

    public static void SetUpdateRelicsMsg(JsonData resMsg, int cityId, Res_Type resType)
    {
        // Relic output reads only the current value and hourly output; resType tells DataMgr
        // whether it is gold or population.
        DataMgr.Instance.UpdateCityRelicsOutput(cityId, resType, long.Parse(resMsg["res_current_value"].ToString()), int.Parse(resMsg["res_hour_output"].ToString()));
    }

    public static void SetUpdateHeroPoint(JsonData resMsg)
    {
        // Hero energy uses the resource key names but writes to UserData rather than to a city,
        // and it ignores res_keep_cost.
        DataMgr.Instance.UserData.UpdateHeroPoint(long.Parse(resMsg["res_current_value"].ToString()), int.Parse(resMsg["res_hour_output"].ToString()), long.Parse(resMsg["res_store_max"].ToString()), int.Parse(resMsg["res_store_protect"].ToString()));
    }

    public static void Follow_Army(int id, march_Type type)
    {
        // March types not listed here are ignored. Each handled case navigates first and then
        // stores the march id in m_Need_Follow_Army_Id.
        switch (type)
        {
            case march_Type.league_army_go://联盟驻扎已到达
            case march_Type.aid_army_go: //联盟协防行军前往状态，判断是否可以驻扎
            case march_Type.league_donation_go://行军到达
            case march_Type.trade_go: //商队队列前往状态
                // The four outgoing types all navigate to the current castle's position in the
                // current kingdom.
                UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.CurCastleInfo.Pos);
                KindomSceneMgr.Instance.m_Need_Follow_Army_Id = id;
                break;
            case march_Type.league_army_hire://雇佣联盟行军到达事件
                //追随源点
                UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos);
                KindomSceneMgr.Instance.m_Need_Follow_Army_Id = id;
                break;
            case march_Type.march_massing_go://集结到达事件
                // Massing marches navigate to the march's source; the follow id is stored only
                // when the march is found in AllMarchInfos.
                var minfo = DataMgr.Instance.AllMarchInfos.Find(item => item.marchID == id);
                if (minfo != null)
                {
                    UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, minfo.Source);
                    KindomSceneMgr.Instance.m_Need_Follow_Army_Id = id;
                }
                else
                {
                    Log.ETag("march", "Follow_Army AllMarchInfos does not contains {0} march", id);
                }
                break;
        }
    }
    #endregion
}
