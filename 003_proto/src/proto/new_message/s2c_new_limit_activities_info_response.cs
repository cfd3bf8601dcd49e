/*
 * Wraps a single LimitActivitiesInfo as a required nested message, sent length-delimited at field
 * 1. Unlike the list response, it holds one object reference, which stays null until it is set or
 * read.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_new_limit_activities_info_response")]
    public class s2c_new_limit_activities_info_response : global::ProtoBuf.IExtensible
    {
        private proto.new_message.LimitActivitiesInfo _activities_data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"activities_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public proto.new_message.LimitActivitiesInfo activities_data
        {
            get { return _activities_data; }
            set { _activities_data = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
