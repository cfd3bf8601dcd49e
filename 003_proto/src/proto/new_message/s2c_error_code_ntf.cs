/*
 * Pushes an error as a required pair of signed error_type and error_code, with an optional
 * reserver string.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_error_code_ntf")]
  public class s2c_error_code_ntf : global::ProtoBuf.IExtensible
  {
    private int _error_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_type
    {
      get { return _error_type; }
      set { _error_type = value; }
    }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// Initialized to "" and marked DefaultValue(""), so an empty reserver is not written, and a
    /// notice without field 3 decodes with "" rather than null.
    /// </summary>
    private string _reserver = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reserver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserver
    {
      get { return _reserver; }
      set { _reserver = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
