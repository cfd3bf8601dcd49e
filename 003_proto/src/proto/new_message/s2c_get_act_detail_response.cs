/*
 * Returns activity details: a signed error_code, the type_id as in c2s_get_act_detail_request, and
 * act_list of WonderFulActStatus entries.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_act_detail_response")]
  public class s2c_get_act_detail_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private uint _type_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type_id
    {
      get { return _type_id; }
      set { _type_id = value; }
    }
    /// <summary>
    /// act_list is never null. When the peer sends no entries it stays empty, so callers can
    /// iterate it without a null check, whatever error_code holds.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto.new_message.WonderFulActStatus> _act_list = new global::System.Collections.Generic.List<proto.new_message.WonderFulActStatus>();
    [global::ProtoBuf.ProtoMember(3, Name=@"act_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.WonderFulActStatus> act_list
    {
      get { return _act_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
