/*
 * Reports a status int for one activity id. Both fields are required, so a status of 0 is still
 * put on the wire rather than left out. The class does no checking of either value.
 */
namespace proto.new_message 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WonderFulActStatus")]
    public class WonderFulActStatus : global::ProtoBuf.IExtensible
    {     
		private uint _act_id;
        private int _status;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"act_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint act_id
        {
			get { return _act_id; }
            set { _act_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
