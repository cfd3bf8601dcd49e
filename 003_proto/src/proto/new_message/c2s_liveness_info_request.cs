/*
 * An empty liveness request; s2c_liveness_info_response carries the values, reward id lists and
 * liveness_list back.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_liveness_info_request")]
  public class c2s_liveness_info_request : global::ProtoBuf.IExtensible
  {
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

}
