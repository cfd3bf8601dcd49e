/*
 * Sends sign-in and first-recharge requests to the game server and turns the replies into UI
 * state: red-point flags in DataMgr, events for buttons and sign items, reward popups and a
 * SignActivityState. Reward requests keep the item list to show and open a request block. Their
 * reply handlers close the block and show the list only when error_code is 0, otherwise a server
 * error dialog. The sign-info request passes a null callback, unlike the other three, which pass
 * their reply method. Building effects are toggled separately by ShowSign, ShowSignReward and
 * RemoveSignTag.
 */
using System.Collections.Generic;
using proto.new_message;

public class UIMsgActivity
{
    public int SignLevelNeed; //有奖励可领时，开启签到的等级限制
    public int FirstChargeLevelNeed; //有奖励可领时，开启首发的等级限制

    /// <summary>
    /// 签到信息 请求
    /// </summary>
    public void Activity_Sign_Info_request()
    {
        var c2S_Sign_Info_Request = new c2s_sign_info_request();
        var _msg = Serialize.GetProtocolBuffer(c2S_Sign_Info_Request);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_sign_info_request, _msg, null);
    }

    /// <summary>
    /// 签到信息 返回
    /// </summary>
    public void Activity_Sign_Info_Response(byte[] msg)
    {
        var _mag = Serialize.Gamelogic_Deserialize<s2c_sign_info_response>(msg);
        // sign_opt is fixed at -1 here, while the reward reply copies the server's value.
        var _sign_Info = new UI_sign_info()
        {
            sign_index = _mag.sign_index,
            sign_today = _mag.sign_today,
            csign_index = _mag.csign_index,
            csign_count = _mag.csign_count,
            next_sign_time = _mag.next_sign_time,
            sign_opt = -1,
        }; //存储一个简洁的数据
        // State and the DataMgr red-point flag are updated before both events go out, so listeners
        // read the new values.
        Set_SignBuild_State(_sign_Info);
        var showBtn = CanShowRedPoint(_mag);
        DataMgr.Instance.UpdateActs(GameActSubType.Sign, showBtn);
        //刷新主界面按钮
        EventMgr.Instance.DispatchEvent(new CoreEvent<GameActSubType>(ECoreEventType.EID_OnUpdateGameActStatus, GameActSubType.Sign));

        EventMgr.Instance.DispatchEvent(new CoreEvent<UI_sign_info>(ECoreEventType.EID_Update_Sign_Item, _sign_Info));
    }

    /// <summary>
    /// The red point shows when today is unsigned (sign_today 0), or when csign_count has reached
    /// need_times from signin_fund for csign_index. Example: need_times "7" with csign_count 7
    /// shows it, and with csign_count 6 does not. A missing value hides it; a non-numeric one makes
    /// int.Parse throw.
    /// </summary>
    private bool CanShowRedPoint(s2c_get_sign_reward_response resp)
    {
        var showBtn = false;
        if (resp == null)
        {
            return showBtn;
        }
        if (resp.sign_today == 0)
        {
            showBtn = true;
        }
        else
        {
            string signCountStr = ConfigMgr.Instance.getValue(resp.csign_index, "need_times", "signin_fund");
            if (string.IsNullOrEmpty(signCountStr))
            {
                return showBtn;
            }
            var count = int.Parse(signCountStr);
            if (count <= resp.csign_count)
            {
                showBtn = true;
            }
        }
        return showBtn;
    }

    /// <summary>
    /// Same rule as the overload above, applied to the sign-info reply.
    /// </summary>
    private bool CanShowRedPoint(s2c_sign_info_response resp)
    {
        var showBtn = false;
        if (resp == null)
        {
            return showBtn;
        }
        if (resp.sign_today == 0)
        {
            showBtn = true;
        }
        else
        {
            string signCountStr = ConfigMgr.Instance.getValue(resp.csign_index, "need_times", "signin_fund");
            if (string.IsNullOrEmpty(signCountStr))
            {
                return showBtn;
            }
            var count = int.Parse(signCountStr);
            if (count <= resp.csign_count)
            {
                showBtn = true;
            }
        }
        return showBtn;
    }

    /// <summary>
    /// Items from the latest reward request; a second request before the reply overwrites them, and
    /// the reply shows whatever is stored.
    /// </summary>
    private List<Materialitem> Get_Reward_list;

    /// <summary>
    /// 领取签到累计奖励 请求
    /// </summary>
    public void Get_Sign_Info_Reward_request(int _id, int _type, List<Materialitem> _list)
    {
        Get_Reward_list = _list;
        // The block stays open until Get_Sign_Info_Reward_Response closes it.
        UIMgr.Instance.OpenReqBlock();

        byte[] _msg = null;
        var _mag = new c2s_get_sign_reward_request
        {
            index = _id,
            sign_opt = _type,
        };
        _msg = Serialize.GetProtocolBuffer(_mag);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_sign_reward_request, _msg, Get_Sign_Info_Reward_Response);
    }

    /// <summary>
    /// 领取签到累计奖励 返回
    /// </summary>
    private void Get_Sign_Info_Reward_Response(byte[] msg)
    {
        // Closed first, so both the success and error branches leave it closed.
        UIMgr.Instance.CloseReqBlock();
        s2c_get_sign_reward_response _mag = Serialize.Gamelogic_Deserialize<s2c_get_sign_reward_response>(msg);

        if (_mag.error_code == 0)
        {
            var _sign_Info = new UI_sign_info()
            {
                sign_index = _mag.sign_index,
                sign_today = _mag.sign_today,
                csign_index = _mag.csign_index,
                csign_count = _mag.csign_count,
                sign_opt = _mag.sign_opt,
                next_sign_time = _mag.next_sign_time,
            }; //存储一个简洁的数据

            if (Get_Reward_list != null)
            {
                UIUsefulTool.Open_Common_ReWard(Get_Reward_list);
            }
            else { Log.E("签到奖励显示错误"); }

            EventMgr.Instance.DispatchEvent(new CoreEvent<UI_sign_info>(ECoreEventType.EID_Update_Sign_Item, _sign_Info));
            Set_SignBuild_State(_sign_Info);

            // Uses the same streak rule as Set_SignBuild_State, but with int.Parse instead of
            // TryParse.
            var showBtn = CanShowRedPoint(_mag);
            DataMgr.Instance.UpdateActs(GameActSubType.Sign, showBtn);

            EventMgr.Instance.DispatchEvent(new CoreEvent<GameActSubType>(ECoreEventType.EID_OnUpdateGameActStatus, GameActSubType.Sign));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, _mag.error_code);
        }
    }

    /// <summary>
    /// 首冲状态 请求
    /// </summary>
    public void First_Recharge_Info_request()
    {
        var c2S_FirstInfo_Request = new c2s_first_recharge_info_request();
        var _msg = Serialize.GetProtocolBuffer(c2S_FirstInfo_Request);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_first_recharge_info_request, _msg, First_Recharge_Info_Response);
    }

    /// <summary>
    /// 首冲状态 返回
    /// </summary>
    public void First_Recharge_Info_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_first_recharge_info_response _msg = Serialize.Gamelogic_Deserialize<s2c_first_recharge_info_response>(msg);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Set_First_Charge_Btn, _msg.first_pay_state));
        // The second event gets the state plus one: state 0 sends 1.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Set_btn_PayActiv_State, _msg.first_pay_state + 1));
    }

    private List<Materialitem> Get_First_Reward_list;

    /// <summary>
    /// 首冲奖励 请求
    /// </summary>
    public void First_Recharge_Reward_request(int _id, List<Materialitem> _list)
    {
        // Shown only if the reply reports success.
        Get_First_Reward_list = _list;
        UIMgr.Instance.OpenReqBlock();

        byte[] _msg = null;
        var _mag = new c2s_first_recharge_reward_request
        {
            first_pay_index = _id,
        };
        _msg = Serialize.GetProtocolBuffer(_mag);

        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_first_recharge_reward_request, _msg, First_Recharge_Reward_Response);
    }

    /// <summary>
    /// 首冲奖励 返回
    /// </summary>
    private void First_Recharge_Reward_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        s2c_first_recharge_reward_response _mag =
            Serialize.Gamelogic_Deserialize<s2c_first_recharge_reward_response>(msg);
        if (_mag.error_code == 0)
        {
            if (Get_First_Reward_list != null)
            {
                UIUsefulTool.Open_Common_ReWard(Get_First_Reward_list);
            }
            else { Log.E("首充奖励显示错误"); }

            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Set_First_Charge_Btn, _mag.first_pay_state));
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, _mag.error_code);
        }
    }

    /// <summary>
    /// Both show methods remove both effects first, so at most one of the two stays on id 15 at a
    /// time.
    /// </summary>
    public void ShowSignReward()
    {
        RemoveSignTag();
        UIMgr.Instance.Add_Build_FX(15, "FX_IconRotation", TimeQueueType.None);
    }
    public void ShowSign()
    {
        RemoveSignTag();
        UIMgr.Instance.Add_Build_FX(15, "FX_IconRotation_Sign", TimeQueueType.None);
    }

    public void RemoveSignTag()
    {
        UIMgr.Instance.Remove_Build_FX(15, "FX_IconRotation");
        UIMgr.Instance.Remove_Build_FX(15, "FX_IconRotation_Sign");
    }

    public SignActivityState ActivityState { get; set; }

    /// <summary>
    /// Removes both effects but adds none; it only sets ActivityState. The state is SevenDay when
    /// the streak has reached need_times, else Sign when today is unsigned, else None. Example:
    /// csign_count 7 with need_times 7 gives SevenDay, while csign_count 3, need_times 7 and
    /// sign_today 0 give Sign.
    /// </summary>
    public void Set_SignBuild_State(UI_sign_info info)
    {
        RemoveSignTag();
        if (info.csign_count > 0)
        {
            // Config is read only when csign_count > 0; a missing or non-numeric value skips
            // the streak check here.
            int _needNum;
            if (int.TryParse(ConfigMgr.Instance.getValue(info.csign_index, "need_times", "signin_fund"), out _needNum)
                && info.csign_count >= _needNum)
            {
                ActivityState = SignActivityState.SevenDay;
                return;
            }
            ActivityState = SignActivityState.None;
        }

        if (info.sign_today == 0)
            ActivityState = SignActivityState.Sign;
        else
            ActivityState = SignActivityState.None;
    }
}
