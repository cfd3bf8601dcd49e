/*
 * Sends one activation code as a required length-prefixed UTF-8 string in field 1.
 * s2c_get_activation_code_response returns the code beside any reward items.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_activation_code_request")]
  public class c2s_get_activation_code_request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// There is no initializer, so a new request holds null here until activation_code is assigned.
    /// </summary>
    private string _activation_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"activation_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string activation_code
    {
      get { return _activation_code; }
      set { _activation_code = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
