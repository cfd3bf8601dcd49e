/*
 * Groups WondfulInfo entries under one type_id, together with a left_time and a free-form extend
 * string. type_id and left_time are always written. extend is omitted while it equals the empty
 * string, and winfo writes one entry per element.
 */
namespace proto.new_message 
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TypeWondfulInfo")]
    public class TypeWondfulInfo : global::ProtoBuf.IExtensible
    {
		private int _type_id;
        private uint _left_time;
        /// <summary>
        /// Starting at string.Empty matches the DefaultValue below, so an unset extend is skipped
        /// on write and reads back as empty rather than null.
        /// </summary>
        private string _extend = string.Empty;
        private readonly global::System.Collections.Generic.List<proto.new_message.WondfulInfo> _winfo = new global::System.Collections.Generic.List<proto.new_message.WondfulInfo>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type_id
        {
            get { return _type_id; }
            set { _type_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint left_time
        {
			get { return _left_time; }
            set { _left_time = value; }
        }
        
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string extend
        {
            get { return _extend; }
            set { _extend = value; }
        }
        /// <summary>
        /// The list is getter-only: callers fill it with Add, and deserialization appends into the
        /// same instance.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"winfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<proto.new_message.WondfulInfo> winfo
        {
            get { return _winfo; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
