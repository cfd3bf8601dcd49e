/*
 * Sends one required first_pay_index, written even when 0, as a signed varint; a negative index
 * costs ten bytes on the wire. Both first-recharge responses use the same field name with the same
 * int type.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_first_recharge_reward_request")]
    public class c2s_first_recharge_reward_request : global::ProtoBuf.IExtensible
    {
        private int _first_pay_index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"first_pay_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int first_pay_index
        {
            get { return _first_pay_index; }
            set { _first_pay_index = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
