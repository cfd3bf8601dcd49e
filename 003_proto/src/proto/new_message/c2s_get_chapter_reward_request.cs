/*
 * Builds the client message that pairs a required signed opt_type with an optional unsigned
 * task_id. s2c_get_chapter_reward_response echoes both, each one field number higher.
 */
namespace proto.new_message
{
  //拉取关卡任务奖励
  //序列通道：Request_GetChapterReward
  /// <summary>
  /// Chapter reward claim; task_id is optional and defaults to 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_chapter_reward_request")]
  public class c2s_get_chapter_reward_request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because it is required, opt_type is written even when 0, as the two bytes 0x08 0x00.
    /// </summary>
    private int _opt_type;
    /// <summary>
    /// 任务奖励类型
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int opt_type
    {
      get { return _opt_type; }
      set { _opt_type = value; }
    }
    /// <summary>
    /// With DefaultValue 0, protobuf-net omits task_id when it is 0, and a reader that finds no
    /// field 2 keeps 0 from this initializer; task_id 5 adds the bytes 0x10 0x05.
    /// </summary>
    private uint _task_id = default(uint);
    /// <summary>
    /// 任务序号id
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint task_id
    {
      get { return _task_id; }
      set { _task_id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
