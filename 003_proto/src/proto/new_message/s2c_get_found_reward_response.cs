/*
 * Replies to a found reward claim with a signed error_code and the get_level from
 * c2s_get_found_reward_request, both required.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_found_reward_response")]
  public class s2c_get_found_reward_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// get_level is a signed int, as in the request, so a level copied from the request needs no
    /// cast.
    /// </summary>
    private int _get_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"get_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int get_level
    {
      get { return _get_level; }
      set { _get_level = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
