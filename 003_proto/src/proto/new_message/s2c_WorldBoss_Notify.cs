/*
 * Carries a world boss notification: a signed notify_type, two required strings data and key,
 * three signed numbers speed, times and interval, and a repeated player_order_list of
 * OrderPlayerData. s2c_WorldBoss_Order_response holds the same element type but at field 4 rather
 * than 7, so a list encoded by one class is not read into the other.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_WorldBoss_Notify")]
  public class s2c_WorldBoss_Notify : global::ProtoBuf.IExtensible
  {
    private int _notify_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"notify_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int notify_type
    {
      get { return _notify_type; }
      set { _notify_type = value; }
    }
    /// <summary>
    /// data and key have no initializer, so a newly built notify holds null in both until they are
    /// assigned.
    /// </summary>
    private string _data;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    private string _key;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }
    /// <summary>
    /// speed, times and interval are independent required ints; nothing here relates one to another
    /// or bounds them.
    /// </summary>
    private int _speed;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private int _times;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private int _interval;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int interval
    {
      get { return _interval; }
      set { _interval = value; }
    }
    /// <summary>
    /// A read-only list filled by appending during decode. Each element is a length-prefixed
    /// OrderPlayerData tagged 0x3A, and an empty list writes no bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto.new_message.OrderPlayerData> _player_order_list = new global::System.Collections.Generic.List<proto.new_message.OrderPlayerData>();
    [global::ProtoBuf.ProtoMember(7, Name=@"player_order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.OrderPlayerData> player_order_list
    {
      get { return _player_order_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
