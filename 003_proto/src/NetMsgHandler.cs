/*
 * Turns raw server packets into typed protobuf messages and passes them on through the static
 * OnRecvMsg event. The constructor subscribes to EventSysteam.OnServerResp and Dispose
 * unsubscribes, so each instance has to be disposed to stop handling packets.
 */
using System;

using UnityEngine;

using ProtoBuf;
using proto.new_message;

public class NetMsgHandler : IDisposable
{
    public NetMsgHandler()
    {
        EventSysteam.OnServerResp += OnServerResp;
    }

    public static event MsgStatusHandler OnRecvMsg; //消息处理函数

    void OnServerResp(MessagePacket mp)
    {
        IExtensible msg = null;
        // Only 2560, 3022 and 3012 are deserialized; for any other protocol ID, msg stays null.
        switch (mp.protocolID)
        {
            //联盟商城
            case 2560:
                msg = Serialize.Gamelogic_Deserialize<s2c_league_group_shop_join_response>(mp.buffer);
                break;
            //邮箱
            case 3022:
                msg = Serialize.Gamelogic_Deserialize<s2c_get_many_mail_reward_response>(mp.buffer);
                break;

            case 3012:
                msg = Serialize.Gamelogic_Deserialize<s2c_get_type_mail_response>(mp.buffer);
                break;
        }

        // The event still fires when msg is null, with the protocol ID cast to message_id, so
        // subscribers must check for a null message.
        if (OnRecvMsg != null)
        {
            OnRecvMsg((message_id)mp.protocolID, msg);
        }
    }

    /// <summary>
    /// 添加注释：释放函数
    /// </summary>
    public void Dispose()
    {
        EventSysteam.OnServerResp -= OnServerResp;
    }
}
