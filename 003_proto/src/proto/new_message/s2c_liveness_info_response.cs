/*
 * Carries liveness state: three required signed values, active_value, cumulative_value and
 * left_time; two unsigned id lists, day_reward_list and cumulative_reward; and liveness_list of
 * LivenessInfo rows. The lists are read-only and created up front, so each is empty rather than
 * null when the peer sends none.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_liveness_info_response")]
  public class s2c_liveness_info_response : global::ProtoBuf.IExtensible
  {
    private int _active_value;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"active_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int active_value
    {
      get { return _active_value; }
      set { _active_value = value; }
    }
    private int _cumulative_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cumulative_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cumulative_value
    {
      get { return _cumulative_value; }
      set { _cumulative_value = value; }
    }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    /// <summary>
    /// An unpacked uint list in which each id has its own tag: day_reward_list 1, 2 encodes as 0x20
    /// 0x01 0x20 0x02, and cumulative_reward 7 as 0x28 0x07.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _day_reward_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name=@"day_reward_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> day_reward_list
    {
      get { return _day_reward_list; }
    }

    private readonly global::System.Collections.Generic.List<uint> _cumulative_reward = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name=@"cumulative_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> cumulative_reward
    {
      get { return _cumulative_reward; }
    }

    /// <summary>
    /// Each LivenessInfo is a length-prefixed entry tagged 0x32; nothing here links its rows to the
    /// id lists above.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto.new_message.LivenessInfo> _liveness_list = new global::System.Collections.Generic.List<proto.new_message.LivenessInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"liveness_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.LivenessInfo> liveness_list
    {
      get { return _liveness_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}
