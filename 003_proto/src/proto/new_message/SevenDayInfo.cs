/*
 * Wraps one day's list of ActiveInfo entries for s2c_seven_days_goal_info_response.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SevenDayInfo")]
    public class SevenDayInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net appends each element it
        /// reads, and deserializing into a reused instance adds to what is there. An empty list
        /// writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<proto.new_message.ActiveInfo> _active_list = new global::System.Collections.Generic.List<proto.new_message.ActiveInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"active_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<proto.new_message.ActiveInfo> active_list
        {
            get { return _active_list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
