/*
 * Pairs an unsigned liveness_id with a signed liveness_value, and both are required, so both are
 * written on every serialize. As a uint, liveness_id goes out as a plain varint. A negative
 * liveness_value under TwosComplement takes the full ten varint bytes.
 */
namespace proto.new_message 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LivenessInfo")]
    public class LivenessInfo : global::ProtoBuf.IExtensible
    {
		private uint _liveness_id;
        private int _liveness_value;

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"liveness_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint liveness_id
        {
			get { return _liveness_id; }
            set { _liveness_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"liveness_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int liveness_value
        {
            get { return _liveness_value; }
            set { _liveness_value = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
