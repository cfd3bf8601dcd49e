/// <summary>
/// The game-server message ids HeroMgr sends and checks, as ints: each is the number of its
/// message_id member, so the wire ids stay defined once, in message_id.cs.
/// </summary>
public sealed class NetMessageCode
{
    public const int c2s_get_hero_request = (int)proto.new_message.message_id.MSG_ID_get_hero_request;
    public const int c2s_get_hero_equip_request = (int)proto.new_message.message_id.MSG_ID_get_hero_equip_request;
    public const int s2c_get_hero_equip_response = (int)proto.new_message.message_id.MSG_ID_get_hero_equip_response;
    public const int c2s_put_on_equip_request = (int)proto.new_message.message_id.MSG_ID_put_on_equip_request;
    public const int c2s_take_off_equip_request = (int)proto.new_message.message_id.MSG_ID_take_off_equip_request;
    public const int c2s_set_herojob_request = (int)proto.new_message.message_id.MSG_ID_set_herojob_request;
    public const int c2s_hero_property_request = (int)proto.new_message.message_id.MSG_ID_hero_property_request;
    public const int c2s_hero_add_skillpoint_request = (int)proto.new_message.message_id.MSG_ID_hero_add_skillpoint_request;
}
