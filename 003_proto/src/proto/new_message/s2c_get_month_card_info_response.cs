/*
 * Returns the monthly cards as card_list, one MonthCardInfo per card.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_month_card_info_response")]
  public class s2c_get_month_card_info_response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Read-only and created up front, so an empty reply yields an empty list, never null; each
    /// card is a length-prefixed entry tagged 0x0A.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto.new_message.MonthCardInfo> _card_list = new global::System.Collections.Generic.List<proto.new_message.MonthCardInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"card_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.MonthCardInfo> card_list
    {
      get { return _card_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
