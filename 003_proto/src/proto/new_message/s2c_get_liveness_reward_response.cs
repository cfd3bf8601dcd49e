/*
 * Echoes a liveness reward claim: error_code, plus the reward_type and reward_id sent in
 * c2s_get_liveness_reward_request, each one field number higher.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_liveness_reward_response")]
  public class s2c_get_liveness_reward_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private int _reward_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reward_type
    {
      get { return _reward_type; }
      set { _reward_type = value; }
    }
    /// <summary>
    /// reward_id is uint and reward_type is int, as in the request; reward_id 300 is written as
    /// 0x18 0xAC 0x02.
    /// </summary>
    private uint _reward_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint reward_id
    {
      get { return _reward_id; }
      set { _reward_id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
