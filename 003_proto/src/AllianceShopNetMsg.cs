/*
 * Sends the group-purchase list request to the game server without registering a response
 * callback. ResponseShop only deserializes a response into a local variable.
 */
using ProtoBuf;
using proto.new_message;

public static class AllianceShopNetMsg
{
    public static void ReqGroupShop()
    {
        var request = new c2s_league_group_shop_request();
        var buf = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((short) message_id.MSG_ID_league_group_shop_request, buf);
    }

    public static void ResponseShop(byte[] meg)
    {
        var response = Serialize.Gamelogic_Deserialize<s2c_league_group_shop_response>(meg);
    }
}
