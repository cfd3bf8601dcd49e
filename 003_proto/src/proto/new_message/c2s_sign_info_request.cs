/*
 * A field-less request: serializing it yields no bytes, so any instance is interchangeable with
 * any other.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_sign_info_request")]
    public class c2s_sign_info_request : global::ProtoBuf.IExtensible
    {

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
