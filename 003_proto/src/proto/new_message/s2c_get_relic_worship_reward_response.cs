/*
 * Answers a relic worship reward claim with error_code, city_id, reward_type and reward_count, all
 * required. city_id and reward_type have the same names and types as
 * c2s_get_relic_worship_reward_request's two fields, but here they sit at numbers 2 and 3 instead
 * of 1 and 2.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_relic_worship_reward_response")]
    public class s2c_get_relic_worship_reward_response : global::ProtoBuf.IExtensible
    {
        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }
        private uint _city_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        private int _reward_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward_type
        {
            get { return _reward_type; }
            set { _reward_type = value; }
        }

        /// <summary>
        /// reward_count is a signed int with no range check, so a negative count is stored and sent
        /// as given and takes ten varint bytes.
        /// </summary>
        private int _reward_count;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"reward_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward_count
        {
            get { return _reward_count; }
            set { _reward_count = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
