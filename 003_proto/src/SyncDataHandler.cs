/*
 * Keeps alliance shop data in sync. It listens to the same server response event, deserializes
 * protocol 2558 and passes the message to AllianceShopDataModel.Parse. All other IDs are ignored
 * here. Dispose removes the subscription.
 */
using System;

using UnityEngine;

using proto.new_message;

public class SyncDataHandler : IDisposable
{
    public SyncDataHandler()
    {
        EventSysteam.OnServerResp += OnServerResp;
    }

    void OnServerResp(MessagePacket mp)
    {
        // Only the alliance shop sync packet is handled, and every other protocol falls through
        // without any action.
        switch (mp.protocolID)
        {
            // 2558 联盟商城
            case (2558):
                {
                    OnLeagueShopResp(mp);

                    break;
                }

        }
    }

    //----------------------------------------【2558】联盟商城
    void OnLeagueShopResp(MessagePacket mp)
    {
        s2c_league_group_shop_response msg = Serialize.Gamelogic_Deserialize<s2c_league_group_shop_response>(mp.buffer);

        AllianceShopDataModel.Parse(msg);
    }
    
    /// <summary>
    /// 添加注释：释放函数
    /// </summary>
    public void Dispose()
    {
        EventSysteam.OnServerResp -= OnServerResp;
    }
}
