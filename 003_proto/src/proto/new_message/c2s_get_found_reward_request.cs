namespace proto.new_message
{
  //拉取发现探险奖励
  //序列通道：Requet_GetFoundReward
  //注意 Levle表示已达到等级
  /// <summary>
  /// Claims the level-up reward for one level; get_level is required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_found_reward_request")]
  public class c2s_get_found_reward_request : global::ProtoBuf.IExtensible
  {
    private int _get_level;
    /// <summary>
    /// 可领取的等级
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"get_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int get_level
    {
      get { return _get_level; }
      set { _get_level = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
