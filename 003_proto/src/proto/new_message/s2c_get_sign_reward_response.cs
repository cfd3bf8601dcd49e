/*
 * Answers a sign-in reward claim with eight required signed ints. error_code comes first, then
 * index and sign_opt as named in the request, then sign_index, sign_today, csign_index,
 * csign_count and next_sign_time. Those last five share names with s2c_sign_info_response fields 1
 * to 5 but sit at 4 to 8 here, so one type cannot be read as the other.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_sign_reward_response")]
    public class s2c_get_sign_reward_response : global::ProtoBuf.IExtensible
    {
        private int _error_code;
        private int _index;
        private int _sign_opt;
        private int _sign_index;
        private int _sign_today;
        private int _csign_index;
        private int _csign_count;
        private int _next_sign_time;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }
        /// <summary>
        /// index and sign_opt share names with c2s_get_sign_reward_request's two fields and are
        /// plain ints here. No check keeps index within the 1 to 7 range documented on the request.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sign_opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sign_opt
        {
            get { return _sign_opt; }
            set { _sign_opt = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"sign_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sign_index
        {
            get { return _sign_index; }
            set { _sign_index = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"sign_today", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sign_today
        {
            get { return _sign_today; }
            set { _sign_today = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"csign_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int csign_index
        {
            get { return _csign_index; }
            set { _csign_index = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"csign_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int csign_count
        {
            get { return _csign_count; }
            set { _csign_count = value; }
        }
        /// <summary>
        /// next_sign_time is a signed int whose time unit or epoch this class does not fix, and a
        /// negative value travels as ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"next_sign_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int next_sign_time
        {
            get { return _next_sign_time; }
            set { _next_sign_time = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
