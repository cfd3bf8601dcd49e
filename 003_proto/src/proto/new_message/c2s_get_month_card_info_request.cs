namespace proto.new_message
{
  //拉取月卡信息
  //序列通道：Request_GetMonthCardInfo
  /// <summary>
  /// Empty request for the monthly card list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_month_card_info_request")]
  public class c2s_get_month_card_info_request : global::ProtoBuf.IExtensible
  {
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}
