/// <summary>
/// The game-server message ids UIAllianceGift sends and checks, as ints: each is the number of its
/// message_id member, so the wire ids stay defined once, in message_id.cs.
/// </summary>
public sealed class MsgCode
{
    public const int MSG_CODE_LEAGUE_GIFT_INFO_REQUEST = (int)proto.new_message.message_id.MSG_ID_league_gift_info_request;
    public const int MSG_CODE_OPEN_LEAGUE_GIFT_REQUEST = (int)proto.new_message.message_id.MSG_ID_open_league_gift_request;
    public const int MSG_CODE_CLEAR_LEAGUE_GIFT_REQUEST = (int)proto.new_message.message_id.MSG_ID_clear_league_gift_request;
    public const int MSG_CODE_CLEAR_ALL_LEAGUE_GIFT_REQUEST = (int)proto.new_message.message_id.MSG_ID_clear_all_league_gift_request;
}
