namespace proto.new_message
{
  //拉取奇遇信息(用于红点检查)
  //序列通道：Request_GetWondful
  /// <summary>
  /// Requests event info; type is a signed int, unlike the uint type_id of other requests.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_wondful_request")]
  public class c2s_get_wondful_request : global::ProtoBuf.IExtensible
  {
    private int _type;
    /// <summary>
    /// 1感叹号2圈奇遇3我的奇遇请求4镜像奇遇
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
