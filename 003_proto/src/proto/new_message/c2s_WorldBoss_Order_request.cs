/*
 * Declares an empty protobuf-net message with no fields, so its serialized body is zero bytes
 * long.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_WorldBoss_Order_request")]
  public class c2s_WorldBoss_Order_request : global::ProtoBuf.IExtensible
  {
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
