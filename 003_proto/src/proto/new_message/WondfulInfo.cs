/*
 * Describes one task inside a TypeWondfulInfo: two ids, progress as cur_data against need_data, a
 * get_reward int, a list of Reward_Item_Data and an optional extend string. Fields 1 to 5 are
 * required ints written on every serialize. reward2 writes one entry per element and nothing when
 * empty. extend is written only when it differs from the empty string.
 */
namespace proto.new_message 
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"WondfulInfo")]
    public class WondfulInfo : global::ProtoBuf.IExtensible
    {        
		private int _wondul_id;
        /// <summary>
        /// This field has the same name as TypeWondfulInfo.type_id, but nothing in either class
        /// keeps the two equal.
        /// </summary>
        private int _type_id;
        private int _cur_data;
        private int _need_data;
        private int _get_reward;
        /// <summary>
        /// The list is getter-only and appended to on read. Each element goes out as its own
        /// length-delimited entry under field 6.
        /// </summary>
        private readonly global::System.Collections.Generic.List<proto.new_message.Reward_Item_Data> _reward2 = new global::System.Collections.Generic.List<proto.new_message.Reward_Item_Data>();
        private string _extend = string.Empty;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"wondul_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int wondul_id
        {
			get { return _wondul_id; }
            set { _wondul_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type_id
        {
            get { return _type_id; }
            set { _type_id = value; }
        }
        /// <summary>
        /// cur_data and need_data are unrelated plain ints here. A caller computing cur_data
        /// against need_data gets a need_data of 0 passed through unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cur_data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_data
        {
            get { return _cur_data; }
            set { _cur_data = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"need_data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int need_data
        {
            get { return _need_data; }
            set { _need_data = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"get_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int get_reward
        {
            get { return _get_reward; }
            set { _get_reward = value; }
        }
        [global::ProtoBuf.ProtoMember(6, Name=@"reward2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<proto.new_message.Reward_Item_Data> reward2
        {
            get { return _reward2; }
        }
		  
        /// <summary>
        /// extend is skipped on write while it equals "", and a null extend also writes nothing.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string extend
        {
            get { return _extend; }
            set { _extend = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
