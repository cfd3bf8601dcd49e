/// <summary>
/// The game-server message ids ItemMgr and ShipTradeMgr sends and checks, as ints: each is the number of its
/// message_id member, so the wire ids stay defined once, in message_id.cs.
/// </summary>
public sealed class Cmd
{
    public const int eCmd_Get_PlayerItem_Request = (int)proto.new_message.message_id.MSG_ID_GetPlayerItem_Request;
    public const int eCmd_Use_Item_Request = (int)proto.new_message.message_id.MSG_ID_UseItem_Request;
    public const int eCmd_GS2C_Item_Use_Response = (int)proto.new_message.message_id.MSG_ID_UseItem_Response;
    public const int eCmd_Buy_Item_Request = (int)proto.new_message.message_id.MSG_ID_buyItem_Request;
    public const int eCmd_Buy_And_Use_Item_Request = (int)proto.new_message.message_id.MSG_ID_buyItemUse_Request;
    public const int CMD_MShop_item_req = (int)proto.new_message.message_id.MSG_ID_buy_mshop_item_request;
    public const int CMD_FLEET_TRADE_INFO = (int)proto.new_message.message_id.MSG_ID_fleet_trade_info_request;
    public const int CMD_FLEET_TRADE_REWARD = (int)proto.new_message.message_id.MSG_ID_fleet_trade_reward_request;
}
