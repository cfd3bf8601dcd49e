/*
 * Returns only a required signed error_id for the free daily offer claim, named error_id where
 * several other replies use error_code.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_free_perfer_reward_response")]
  public class s2c_get_free_perfer_reward_response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Because it is required, error_id 0 is still written, as 0x08 0x00.
    /// </summary>
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
