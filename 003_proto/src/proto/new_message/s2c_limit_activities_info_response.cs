/*
 * Carries every LimitActivitiesInfo as repeated field 1; an empty list sends nothing and reads
 * back empty. The list has no setter, so entries are added to it, and reading into an already-used
 * instance appends.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_limit_activities_info_response")]
    public class s2c_limit_activities_info_response : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<proto.new_message.LimitActivitiesInfo> _activities_list = new global::System.Collections.Generic.List<proto.new_message.LimitActivitiesInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"activities_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<proto.new_message.LimitActivitiesInfo> activities_list
        {
            get { return _activities_list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
