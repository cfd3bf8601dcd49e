namespace proto.new_message
{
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
