/*
 * Names one goal by two unsigned numbers, day and goal, both required and always written. The same
 * pair comes back in s2c_seven_days_goal_get_response next to an error_code. Because both are
 * uint, neither can carry a negative value.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_seven_days_goal_get_request")]
    public class c2s_seven_days_goal_get_request : global::ProtoBuf.IExtensible
    {
		private uint _day;
        private uint _goal;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint day
        {
            get { return _day; }
            set { _day = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"goal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint goal
        {
            get { return _goal; }
            set { _goal = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
