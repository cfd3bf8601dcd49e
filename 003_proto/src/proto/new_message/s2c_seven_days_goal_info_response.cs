/*
 * Returns loginDays, always written as an unsigned varint, with goal_list, a repeated field of
 * SevenDayInfo that each hold their own ActiveInfo list. The nesting is three levels: response,
 * day list, entry. goal_list has no setter and fills by appending, so element order is kept as
 * read, but SevenDayInfo stores no day number of its own.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_seven_days_goal_info_response")]
    public class s2c_seven_days_goal_info_response : global::ProtoBuf.IExtensible
    {
		private uint _loginDays;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"loginDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint loginDays
        {
            get { return _loginDays; }
            set { _loginDays = value; }
        }
        private readonly global::System.Collections.Generic.List<proto.new_message.SevenDayInfo> _goal_list = new global::System.Collections.Generic.List<proto.new_message.SevenDayInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"goal_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<proto.new_message.SevenDayInfo> goal_list
        {
            get { return _goal_list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
