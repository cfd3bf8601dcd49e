/*
 * Carries the required wondful_id of one claim. s2c_get_wondful_reward_response returns that id
 * beside an error code and a type.
 */
namespace proto.new_message
{
  //领取奇遇奖励
  //序列通道：Request_GetWondfulReward
  /// <summary>
  /// Claims one special event reward by wondful_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_wondful_reward_request")]
  public class c2s_get_wondful_reward_request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A uint written as a plain varint: id 300 encodes as 0x08 0xAC 0x02, three bytes including
    /// the tag.
    /// </summary>
    private uint _wondful_id;
    /// <summary>
    /// 兑换奖励请求
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"wondful_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint wondful_id
    {
      get { return _wondful_id; }
      set { _wondful_id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
