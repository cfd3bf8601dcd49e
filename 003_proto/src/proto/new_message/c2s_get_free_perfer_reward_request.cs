namespace proto.new_message
{
  //免费领取每日福利
  //序列通道：Request_GetFreePerferReward
  /// <summary>
  /// Empty request; the free daily offer reward is claimed with no parameters.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_free_perfer_reward_request")]
  public class c2s_get_free_perfer_reward_request : global::ProtoBuf.IExtensible
  {
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}
