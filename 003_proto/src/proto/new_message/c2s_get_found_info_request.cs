namespace proto.new_message
{
  //拉取发现探险信息
  //序列通道：Request_GetFoundInfo
  /// <summary>
  /// Empty request for level-up reward status.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_found_info_request")]
  public class c2s_get_found_info_request : global::ProtoBuf.IExtensible
  {
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}
