/*
 * Returns the state of a first-recharge entry as first_pay_index plus first_pay_state, both
 * required signed ints at field numbers 1 and 2. s2c_first_recharge_reward_response puts the same
 * names at 2 and 3, after an error_code, so bytes of one type do not decode as the other.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_first_recharge_info_response")]
    public class s2c_first_recharge_info_response : global::ProtoBuf.IExtensible
    {
		private int _first_pay_index;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"first_pay_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int first_pay_index
        {
            get { return _first_pay_index; }
            set { _first_pay_index = value; }
        }
        private int _first_pay_state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"first_pay_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int first_pay_state
        {
            get { return _first_pay_state; }
            set { _first_pay_state = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
