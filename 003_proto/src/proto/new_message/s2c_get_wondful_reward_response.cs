/*
 * Replies to a wondful reward claim with error_code, the claimed wondful_id and a type, all
 * required.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_wondful_reward_response")]
  public class s2c_get_wondful_reward_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private uint _wondful_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"wondful_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint wondful_id
    {
      get { return _wondful_id; }
      set { _wondful_id = value; }
    }
    /// <summary>
    /// type is uint here, while c2s_get_wondful_request sends its type as a signed int; both are
    /// varints, so values from 0 to 2147483647 encode the same way.
    /// </summary>
    private uint _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
