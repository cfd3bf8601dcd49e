namespace proto.new_message
{
  //获取每日福利
  //序列通道：Request_GetDailyPerferInfo
  /// <summary>
  /// Empty request for the daily offer list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_daily_perfer_info_request")]
  public class c2s_get_daily_perfer_info_request : global::ProtoBuf.IExtensible
  {
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}
