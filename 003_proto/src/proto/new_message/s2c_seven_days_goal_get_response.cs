/*
 * Answers a seven-day goal claim with error_code first, then the same day and goal pair as
 * c2s_seven_days_goal_get_request, with the same uint types but moved to numbers 2 and 3. All
 * three are required, so a zero day or goal is still written.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_seven_days_goal_get_response")]
    public class s2c_seven_days_goal_get_response : global::ProtoBuf.IExtensible
    {
        private int _error_code;
        private uint _day;
        private uint _goal;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint day
        {
            get { return _day; }
            set { _day = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"goal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
