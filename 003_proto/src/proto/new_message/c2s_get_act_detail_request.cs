/*
 * Asks for activity detail by one required uint type_id, written as a plain varint even when 0.
 * s2c_get_act_detail_response carries a type_id back in its field 2.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_act_detail_request")]
  public class c2s_get_act_detail_request : global::ProtoBuf.IExtensible
  {
    private uint _type_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type_id
    {
      get { return _type_id; }
      set { _type_id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
