/*
 * Returns event info as a signed error_id and an optional TypeWondfulInfo.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_wondful_response")]
  public class s2c_get_wondful_response : global::ProtoBuf.IExtensible
  {
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    /// <summary>
    /// Null by default and marked DefaultValue(null), so twinfo is omitted when unset and stays
    /// null when field 2 is absent; check it before use, even when error_id is 0.
    /// </summary>
    private proto.new_message.TypeWondfulInfo _twinfo = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"twinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public proto.new_message.TypeWondfulInfo twinfo
    {
      get { return _twinfo; }
      set { _twinfo = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
