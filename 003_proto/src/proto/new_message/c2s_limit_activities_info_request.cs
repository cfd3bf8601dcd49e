/*
 * Holds no fields and serializes to an empty payload, so there is no state to set before sending.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_limit_activities_info_request")]
    public class c2s_limit_activities_info_request : global::ProtoBuf.IExtensible
    {
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
