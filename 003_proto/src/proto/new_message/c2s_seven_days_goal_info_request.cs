/*
 * Has no fields, so an instance carries nothing and serializes to an empty byte sequence.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_seven_days_goal_info_request")]
    public class c2s_seven_days_goal_info_request : global::ProtoBuf.IExtensible
    {

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
