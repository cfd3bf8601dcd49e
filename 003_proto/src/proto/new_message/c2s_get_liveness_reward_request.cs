namespace proto.new_message
{
  //请求领取活跃度奖励
  //序列通道：Request_GetLivenessReward
  //注意 注意：仅拉取每日活跃度奖励
  // 注意：以可领取的活跃度为单位领取
  // 注意：限制12点每次领取半个小时时间
  /// <summary>
  /// Claims one activity reward; reward_type and reward_id are both required, so set both before
  /// sending.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_liveness_reward_request")]
  public class c2s_get_liveness_reward_request : global::ProtoBuf.IExtensible
  {
    private int _reward_type;
    /// <summary>
    /// No range check is made here. The limits in the class note are enforced elsewhere, not by
    /// this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reward_type
    {
      get { return _reward_type; }
      set { _reward_type = value; }
    }
    private uint _reward_id;
    /// <summary>
    /// 奖励ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
