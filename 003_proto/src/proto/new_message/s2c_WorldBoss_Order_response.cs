/*
 * Returns the player order list alone, at field number 4. s2c_WorldBoss_Notify uses 7 for its
 * list, so decoding one body as the other class leaves player_order_list empty.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_WorldBoss_Order_response")]
  public class s2c_WorldBoss_Order_response : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<proto.new_message.OrderPlayerData> _player_order_list = new global::System.Collections.Generic.List<proto.new_message.OrderPlayerData>();
    [global::ProtoBuf.ProtoMember(4, Name=@"player_order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.OrderPlayerData> player_order_list
    {
      get { return _player_order_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
