/*
 * Connects the game server's activity messages with the client's cached activity data and UI
 * events. Most features follow one pattern. A Req method serializes a protobuf request and sends
 * it under a message id. The matching Resp method deserializes the reply bytes, and a Process
 * method checks the error field and either dispatches an event or shows a server error.
 * ProcessActList rebuilds the per-type activity list in DataMgr and, on success, chains the daily
 * gift and sign-in requests.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityManager
{
    /// <summary>
    /// 处理 Server下发的活动类型 转化成客户端用的活动类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public GameActSubType MappingIntToGameActSubType(int type)
    {
        // Only the listed server ids are mapped explicitly. Any other integer falls through to a
        // plain cast, so an unlisted id 300 becomes enum value 300 whether or not a member has
        // that value. The listed ids are not contiguous: 1 to 18, 110, 201 and 203 to 206 appear,
        // but 202 does not.
        switch (type)
        {
            case 1:
                return GameActSubType.AccumulativeRecharge;
            case 2:
                return GameActSubType.AccumulativeCost;
            case 3:
                return GameActSubType.EveryDaySingleRecharge;
            case 4:
                return GameActSubType.AttackMonster;
            case 5:
                return GameActSubType.SpendEnergy;
            case 6:
                return GameActSubType.ReleaseMagic;
            case 7:
                return GameActSubType.SpendMagicPower;
            case 8:
                return GameActSubType.TrainBBArmy;
            case 9:
                return GameActSubType.TrainTrap;
            case 10:
                return GameActSubType.TrainGBArmy;
            case 11:
                return GameActSubType.TrainQBArmy;
            case 12:
                return GameActSubType.GatherWood;
            case 13:
                return GameActSubType.GatherStone;
            case 14:
                return GameActSubType.GatherIron;
            case 15:
                return GameActSubType.GatherSilver;
            case 16:
                return GameActSubType.GatherFood;
            case 201:
                return GameActSubType.Sign;
            case 17:
                return GameActSubType.AccumulativeLogin;
            case 18:
                return GameActSubType.EveryLogin;
            case 203:
                return GameActSubType.Favourable;
            case 204:
                return GameActSubType.MonthCard;
            case 205:
                return GameActSubType.CdKey;
            case 206:
                return GameActSubType.Activity_Ranking;
            case 110:
                return GameActSubType.Alliance_Rank;
        }
        return (GameActSubType)type;
    }

    /// <summary>
    /// Reverses MappingIntToGameActSubType for every listed pair, so a listed sub type goes back to
    /// the server id it was mapped from. Enum values outside the switch are cast straight to int,
    /// mirroring the other direction's fall-through.
    /// </summary>
    public int MappingGameActSubTypeToInt(GameActSubType type)
    {
        switch (type)
        {
            case GameActSubType.AccumulativeRecharge:
                return 1;
            case GameActSubType.AccumulativeCost:
                return 2;
            case GameActSubType.EveryDaySingleRecharge:
                return 3;
            case GameActSubType.AttackMonster:
                return 4;
            case GameActSubType.SpendEnergy:
                return 5;
            case GameActSubType.ReleaseMagic:
                return 6;
            case GameActSubType.SpendMagicPower:
                return 7;
            case GameActSubType.TrainBBArmy:
                return 8;
            case GameActSubType.TrainTrap:
                return 9;
            case GameActSubType.TrainGBArmy:
                return 10;
            case GameActSubType.TrainQBArmy:
                return 11;
            case GameActSubType.GatherWood:
                return 12;
            case GameActSubType.GatherStone:
                return 13;
            case GameActSubType.GatherIron:
                return 14;
            case GameActSubType.GatherSilver:
                return 15;
            case GameActSubType.GatherFood:
                return 16;
            case GameActSubType.Sign:
                return 201;
            case GameActSubType.AccumulativeLogin:
                return 17;
            case GameActSubType.EveryLogin:
                return 18;
            case GameActSubType.Favourable:
                return 203;
            case GameActSubType.MonthCard:
                return 204;
            case GameActSubType.CdKey:
                return 205;
            case GameActSubType.Activity_Ranking:
                return 206;
            case GameActSubType.Alliance_Rank:
                return 110;
        }
        return (int)type;
    }

    /// <summary>
    /// Integer division of the sub type's underlying value by 100 gives the parent type. A value of
    /// 205 gives 2, 110 gives 1, and anything below 100 gives 0. This depends on the enum's
    /// declared values, not on the server ids used by the mapping methods.
    /// </summary>
    public static GameActType ToGameActType(GameActSubType actSubType)
    {
        return (GameActType)((int)actSubType / 100);
    }

    /// <summary>
    /// Sends with a null callback and, unlike ReqActDetailInfo, opens no request block.
    /// </summary>
    public void ReqActList(GameActType type)
    {
        proto.new_message.c2s_get_act_detail_request msg = new proto.new_message.c2s_get_act_detail_request();
        msg.type_id = (uint) type;
        byte[] req = Serialize.GetProtocolBuffer(msg);
        NetMgr.Instance.SendMessageToGameSvr((int) proto.new_message.MSG.MSG_C2S_GET_ACT_DETAIL_REQUEST, req, null);
    }

    /// <summary>
    /// 设置活动列表
    /// </summary>
    public void RespActList(byte[] msg)
    {
        // Parsing is kept apart from ProcessActList, so an already parsed response can be
        // processed directly.
        proto.new_message.s2c_get_act_detail_response resp =
            Serialize.Gamelogic_Deserialize<proto.new_message.s2c_get_act_detail_response>(msg);
        ProcessActList(resp);
    }

    /// <summary>
    /// 设置活动列表
    /// </summary>
    public void ProcessActList(proto.new_message.s2c_get_act_detail_response resp)
    {
        // The list for this type is created or emptied before error_code is checked. A failed
        // response therefore leaves the type with an empty list, not its previous contents.
        GameActType activityType = (GameActType) resp.type_id;
        if (!DataMgr.Instance.Acts.ContainsKey(activityType))
        {
            DataMgr.Instance.Acts[activityType] = new List<GameActStatus>();
        }
        else
        {
            DataMgr.Instance.Acts[activityType].Clear();
        }
        if (resp.error_code == 0)
        {
            List<proto.new_message.WonderFulActStatus> sub_types = resp.act_list;
            if (sub_types.Count > 0)
            {
                int count = sub_types.Count;
                for (int i = 0; i < count; i++)
                {
                    proto.new_message.WonderFulActStatus item = sub_types[i];
                    // Each act_id passes through MappingIntToGameActSubType, so cached entries
                    // hold client sub types; the status is copied unchanged.
                    DataMgr.Instance.Acts[activityType].Add(new GameActStatus()
                    {
                        Type = MappingIntToGameActSubType((int) item.act_id),
                        Status = item.status
                    });
                }
            }

            // Only a successful list response triggers the follow-up daily gift and sign-in info
            // requests.
            ReqFavInfo();
            NetMgr.Instance.UIMsgActivity.Activity_Sign_Info_request(); //签到
        }
        else
        {
            UIMgr.Instance.EchoErrorMsg(resp.error_code);
        }
        // Raised on success and failure alike, with a one-element list holding the type. Listeners
        // hear about the type even when an error has just emptied its list.
        EventMgr.Instance.DispatchEvent(
            new CoreEvent<List<GameActType>>(Events.ACTIVITY_LIST_RESP, new List<GameActType>() {activityType}));
    }

    /// <summary>
    /// 请求活动详细信息
    /// </summary>
    public void ReqActDetailInfo(GameActSubType type)
    {
        // The sub type is converted back to its server id. The request block opened below is
        // closed by RespActDetailInfo.
        proto.new_message.c2s_get_wondful_request request = new proto.new_message.c2s_get_wondful_request();
        request.type = MappingGameActSubTypeToInt(type);
        Log.DTag("activity", "c2s_get_wondful_request type {0}", request.type);
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((int) proto.new_message.MSG.MSG_C2S_GET_WONDFUL_REQUEST,
            Serialize.GetProtocolBuffer(request), null);
    }

    /// <summary>
    /// 响应活动详细信息
    /// </summary>
    public void RespActDetailInfo(byte[] msg)
    {
        // The block is closed before parsing, so it is released even if deserializing or
        // processing throws.
        UIMgr.Instance.CloseReqBlock();
        proto.new_message.s2c_get_wondful_response resp =
            Serialize.Gamelogic_Deserialize<proto.new_message.s2c_get_wondful_response>(msg);
        ProcessActDetailInfo(resp);
    }

    /// <summary>
    /// 处理活动详细信息
    /// </summary>
    public void ProcessActDetailInfo(proto.new_message.s2c_get_wondful_response resp)
    {
        // This response reports failure in error_id, while the reward and month card responses use
        // error_code.
        if (resp.error_id == 0)
        {
            Log.I("info", "s2c_get_wondful_response---{0}", resp.twinfo.type_id);

            EventMgr.Instance.DispatchEvent(
                new CoreEvent<proto.new_message.s2c_get_wondful_response>(Events.ACT_DETAIL_INFO_RESP, resp));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    /// <summary>
    /// 请求领取奖励
    /// </summary>
    /// <param name="id"></param>
    public void ReqActReward(int id)
    {
        // Uses the same block pairing as ReqActDetailInfo: opened here, closed first thing in
        // RespActReward.
        proto.new_message.c2s_get_wondful_reward_request request = new proto.new_message.c2s_get_wondful_reward_request();
        request.wondful_id = (uint) id;
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((int) proto.new_message.MSG.MSG_C2S_GET_WONDFUL_REWARD_REQUEST,
            Serialize.GetProtocolBuffer(request), null);
    }

    /// <summary>
    /// 响应领取奖励
    /// </summary>
    public void RespActReward(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        proto.new_message.s2c_get_wondful_reward_response resp =
            Serialize.Gamelogic_Deserialize<proto.new_message.s2c_get_wondful_reward_response>(msg);
        ProcessActReward(resp);
    }

    /// <summary>
    /// 处理领取奖励
    /// </summary>
    public void ProcessActReward(proto.new_message.s2c_get_wondful_reward_response resp)
    {
        if (resp.error_code == 0)
        {
            EventMgr.Instance.DispatchEvent(
                new CoreEvent<proto.new_message.s2c_get_wondful_reward_response>(Events.ACT_DETAIL_REWARD_RESP,
                    resp));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    /// <summary>
    /// 领取月卡奖励
    /// </summary>
    /// <param name="cid"></param>
    public void ReqMonthCardReward(int cid)
    {
        // Opens no request block, and RespMonthCardReward closes none.
        proto.new_message.c2s_get_month_card_reward_request request = new proto.new_message.c2s_get_month_card_reward_request();
        request.card_id = (uint)cid;
        byte[] req = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSG.MSG_C2S_GET_MONTH_CARD_REWARD_REQUEST, req, null);
    }

    /// <summary>
    /// 领取月卡奖励
    /// </summary>
    /// <param name="msg"></param>
    public void RespMonthCardReward(byte[] msg)
    {
        proto.new_message.s2c_get_month_card_reward_response resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_get_month_card_reward_response>(msg);
        ProcessMonthCardReward(resp);
    }

    /// <summary>
    /// 月卡奖励
    /// </summary>
    /// <param name="resp"></param>
    public void ProcessMonthCardReward(proto.new_message.s2c_get_month_card_reward_response resp)
    {
        if (resp.error_code == 0)
        {
            // Listeners receive the card id echoed in the response, not the id passed to
            // ReqMonthCardReward.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(Events.ACT_MONTH_CARD_REWARD_RESP, (int)resp.card_id));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    /// <summary>
    /// 领取每日免费好礼
    /// </summary>
    public void ReqFreeFavReward()
    {
        // The request carries no fields.
        proto.new_message.c2s_get_free_perfer_reward_request request = new proto.new_message.c2s_get_free_perfer_reward_request();
        byte[] req = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSG.MSG_C2S_GET_FREE_PERFER_REWARD_REQUSET, req, null);
    }

    /// <summary>
    /// 领取每日免费好礼
    /// </summary>
    /// <param name="msg"></param>
    public void RespFreeFavReward(byte[] msg)
    {
        proto.new_message.s2c_get_free_perfer_reward_response resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_get_free_perfer_reward_response>(msg);
        ProcessFreeFavReward(resp);
    }

    /// <summary>
    /// 每日免费好礼
    /// </summary>
    /// <param name="resp"></param>
    public void ProcessFreeFavReward(proto.new_message.s2c_get_free_perfer_reward_response resp)
    {
        if (resp.error_id == 0)
        {
            // The payload is always the constant 1, so listeners learn only that the claim
            // succeeded.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(Events.ACT_FAV_REWARD_RESP, 1));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    /// <summary>
    /// 请求每日好礼信息
    /// </summary>
    public void ReqFavInfo()
    {
        // Called by ProcessActList after each successful list response; it opens no request block.
        Log.I("fav", "ReqFavInfo");
        proto.new_message.c2s_get_daily_perfer_info_request request = new proto.new_message.c2s_get_daily_perfer_info_request();
        byte[] req = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSG.MSG_C2S_GET_DAILY_PREFER_INFO_REQUSET, req, null);
    }

    /// <summary>
    /// The response is applied without checking any error field. The order is: replace the list
    /// with perfer_list, raise ACT_FAV_DATA_RESP, recompute the Favourable flag, then raise the
    /// toggle event.
    /// </summary>
    public void RespFavInfo(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        proto.new_message.s2c_get_daily_perfer_info_response resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_get_daily_perfer_info_response>(msg);
        DataMgr.Instance.FavList.Clear();
        DataMgr.Instance.FavList.AddRange(resp.perfer_list);
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(Events.ACT_FAV_DATA_RESP, true));
        // UpdateActs gets true when FavList lacks the value 1 and false when it contains it; for
        // example, a list of {2, 3} passes true.
        DataMgr.Instance.UpdateActs(GameActSubType.Favourable, DataMgr.Instance.FavList.Contains(1) == false);
        EventMgr.Instance.DispatchEvent(new CoreEvent<GameActSubType>(Events.ACT_CONTENT_TOGGLE, GameActSubType.Favourable));
    }

    /// <summary>
    /// 请求投资计划信息
    /// </summary>
    public void ReqFundInfo()
    {
        Log.I("fund", "ReqFundInfo");
        proto.new_message.c2s_get_found_info_request request = new proto.new_message.c2s_get_found_info_request();
        byte[] req = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)proto.new_message.MSG.MSG_C2S_GET_FOUND_INFO_REQUST, req, null);
    }

    public void RespFundInfo(byte[] msg)
    {
        Log.I("fund", "RespFundInfo");
        proto.new_message.s2c_get_found_info_response resp = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_get_found_info_response>(msg);
        ProcessFundInfo(resp);
    }

    /// <summary>
    /// Updates the user data first and only then raises SHOW_FUND_UI. The event carries 10 when
    /// found_id is positive and 13 otherwise, so found_id 0 sends 13.
    /// </summary>
    void ProcessFundInfo(proto.new_message.s2c_get_found_info_response resp)
    {
        Log.I("fund", "ProcessFundInfo id {0}", resp.found_id);
        DataMgr.Instance.UserData.UpdateGrowthFundInfo(resp);

        if (resp.found_id > 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(Events.SHOW_FUND_UI, 10));
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(Events.SHOW_FUND_UI, 13));
        }
    }
}
