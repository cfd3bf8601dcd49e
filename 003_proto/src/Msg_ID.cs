/// <summary>
/// The game-server message ids reserveServiceMgr sends and checks, as ints: each is the number of its
/// message_id member, so the wire ids stay defined once, in message_id.cs.
/// </summary>
public sealed class Msg_ID
{
    public const int ID_c2s_get_AllCity_army_trap_data_request = (int)proto.new_message.message_id.MSG_ID_get_AllCity_army_trap_data_request;
    public const int ID_c2s_get_ReserveService_request = (int)proto.new_message.message_id.MSG_ID_get_ReserveService_request;
    public const int ID_c2s_callup_request = (int)proto.new_message.message_id.MSG_ID_callup_request;
}
