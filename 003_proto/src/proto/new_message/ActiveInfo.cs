/*
 * Carries one entry of a seven-day goal list as three ints: id, value and finish. Each is marked
 * required, so protobuf-net writes it on every serialize, zero included. SevenDayInfo holds these
 * in its active_list, and the class is plain get/set storage with no checks.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ActiveInfo")]
    public class ActiveInfo : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _value;
        private int _finish;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"finish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int finish
        {
            get { return _finish; }
            set { _finish = value; }
        }

        /// <summary>
        /// Returning null gives protobuf-net no extension store, so fields with unknown numbers are
        /// not kept for a later re-serialize.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
