/*
 * Reports sign-in state as five required signed ints: sign_index, sign_today, csign_index,
 * csign_count and next_sign_time, all written on every serialize, zero included.
 * s2c_get_sign_reward_response carries the same five names after its error_code, index and
 * sign_opt, at numbers 4 to 8. Code copying values between the two types must therefore map them
 * by name, not by number.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_sign_info_response")]
    public class s2c_sign_info_response : global::ProtoBuf.IExtensible
    {
		/// <summary>
		/// Each field is independent storage: nothing ties csign_count to csign_index or bounds
		/// sign_index, so negative or out-of-range values pass through unchanged.
		/// </summary>
		private int _sign_index;
        private int _sign_today;
        private int _csign_index;
        private int _csign_count;
        private int _next_sign_time;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sign_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sign_index
        {
            get { return _sign_index; }
            set { _sign_index = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sign_today", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sign_today
        {
            get { return _sign_today; }
            set { _sign_today = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"csign_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int csign_index
        {
            get { return _csign_index; }
            set { _csign_index = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"csign_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int csign_count
        {
            get { return _csign_count; }
            set { _csign_count = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"next_sign_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
