/*
 * Carries no fields, so it serializes to zero bytes and its message type alone identifies it.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_WorldBoss_State_request")]
    public class c2s_WorldBoss_State_request : global::ProtoBuf.IExtensible
    {

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
