/*
 * Holds one monthly card entry as a protobuf-net message with three required varint fields, each
 * written even when 0. It is the element type of s2c_get_month_card_info_response.card_list.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonthCardInfo")]
  public class MonthCardInfo : global::ProtoBuf.IExtensible
  {
    private uint _card_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }
    /// <summary>
    /// left_time is a signed int under TwosComplement, so a negative value such as -1 takes ten
    /// bytes on the wire where 5 takes one.
    /// </summary>
    private int _left_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private int _reward;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
