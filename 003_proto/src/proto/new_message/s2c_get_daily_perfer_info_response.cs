/*
 * Returns the daily offer entries as a bare list of signed ints.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_daily_perfer_info_response")]
  public class s2c_get_daily_perfer_info_response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Not packed, so each int carries its own tag: the list 1, 2 encodes as 0x08 0x01 0x08 0x02.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _perfer_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"perfer_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> perfer_list
    {
      get { return _perfer_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
