/*
 * Reports a world boss snapshot as seven required numbers: state, left_time, a gridX/gridY
 * position, bossID, rank and score. Each is always written, so 0 is a real value on the wire, not
 * an absence. All but left_time are signed ints under TwosComplement, where negative values take
 * ten bytes. left_time is a uint sent as a plain varint.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_WorldBoss_State_response")]
    public class s2c_WorldBoss_State_response : global::ProtoBuf.IExtensible
    {
        private int _state;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Unsigned, so it holds 0 to 4294967295 and can never express a negative remaining time.
        /// </summary>
        private uint _left_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint left_time
        {
            get { return _left_time; }
            set { _left_time = value; }
        }

        /// <summary>
        /// gridX and gridY are separate fields with no combined type, so a caller builds any
        /// coordinate pair from both.
        /// </summary>
        private int _gridX;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gridX
        {
            get { return _gridX; }
            set { _gridX = value; }
        }

        private int _gridY;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gridY
        {
            get { return _gridY; }
            set { _gridY = value; }
        }

        private int _bossID;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"bossID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bossID
        {
            get { return _bossID; }
            set { _bossID = value; }
        }
        /// <summary>
        /// rank and score are set independently, and nothing here orders them or checks one against
        /// the other.
        /// </summary>
        private int _rank;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _score;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
