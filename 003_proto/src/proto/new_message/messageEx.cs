namespace proto.new_message
{
	/// <summary>
	/// Response to a reward-info request. Fields 1 to 5 are marked required, so protobuf-net writes
	/// them even when they hold default values. A null reward_list is one of those required values,
	/// so it must be set before serializing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_get_reward_info_response")]
	public class s2c_get_reward_info_response : global::ProtoBuf.IExtensible
	{
		private int _error_code;
		private uint _city_id;
		private int _reward_opr;
		private int _config_id;
		/// <summary>
		/// Starts empty rather than null so that an untouched reserve equals its DefaultValue("")
		/// and is left off the wire.
		/// </summary>
		private string _reserve = string.Empty;
		/// <summary>
		/// Starts null. Because field 5 is required, the caller must assign a Reward_List before
		/// this message is sent.
		/// </summary>
		private Reward_List _reward_list = null;
		
		public s2c_get_reward_info_response()
		{
		}

		/// <summary>
		/// Always returns null, so no extension storage is kept. Unknown fields from a newer peer
		/// are dropped on read and not written back out.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		/// <summary>
		/// Error code here is a signed int written as a two's-complement varint, so a negative code
		/// takes ten bytes on the wire. Most other responses in this file use uint for error_code,
		/// so code shared across messages must not assume one type.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="reward_opr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reward_opr
		{
			get { return _reward_opr; }
			set { _reward_opr = value; }
		}
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int config_id
		{
			get { return _config_id; }
			set { _config_id = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::proto.new_message.Reward_List reward_list
		{
			get { return _reward_list; }
			set { _reward_list = value; }
		}

		/// <summary>
		/// Optional with DefaultValue(""): an empty string is not serialized, and a missing field
		/// reads back as empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Server notice carrying reward items for a city. It has no error code, unlike the responses
	/// in this file.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_send_reward_info_ntf")]
	public class s2c_send_reward_info_ntf : global::ProtoBuf.IExtensible
	{
		private uint _city_id;
		/// <summary>
		/// Readonly and created up front, so item_list is never null. The deserializer appends into
		/// this same instance, and an empty list writes nothing for field 2.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Reward_Item_Data> _item_list = new global::System.Collections.Generic.List<Reward_Item_Data>();
		private string _reserve = string.Empty;

		public s2c_send_reward_info_ntf()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		
		/// <summary>
		/// Repeated field with no setter, so callers fill it through Add. Tag 2 must stay unchanged
		/// for the peer to match items.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Reward_Item_Data> item_list
		{
			get { return _item_list; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Client request to act on one equipment item. The meaning of operation_type's values is not
	/// defined here, and the response echoes it back.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_Operation_Equip_Request")]
	public class c2s_Operation_Equip_Request : global::ProtoBuf.IExtensible
	{
		private uint _operation_type;
		private uint _equip_id;
		private string _reserve = string.Empty;

		public c2s_Operation_Equip_Request()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="operation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint operation_type
		{
			get { return _operation_type; }
			set { _operation_type = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint equip_id
		{
			get { return _equip_id; }
			set { _equip_id = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Reply to c2s_Operation_Equip_Request. This type has no reserve field, unlike its request, so
	/// nothing extra can be sent back through one.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_Operation_Equip_response")]
	public class s2c_Operation_Equip_response : global::ProtoBuf.IExtensible
	{
		private uint _error_code;
		private uint _operation_type;
		/// <summary>
		/// Field 3 is required and starts null, so a sender must set eqGroup even when error_code
		/// reports a failure.
		/// </summary>
		private EquipmentInfo _eqGroup = null;
		private int _left_time;
		private int _total_time;

		public s2c_Operation_Equip_response()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="operation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint operation_type
		{
			get { return _operation_type; }
			set { _operation_type = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="eqGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EquipmentInfo eqGroup
		{
			get { return _eqGroup; }
			set { _eqGroup = value; }
		}
		
		/// <summary>
		/// left_time and total_time are signed and required, so both are always written, including
		/// zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Empty request. Its message type alone asks for the equipment list, and it serializes to zero
	/// bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_Get_Equipment_list_request")]
	public class c2s_Get_Equipment_list_request : global::ProtoBuf.IExtensible
	{
		public c2s_Get_Equipment_list_request()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Reply carrying the full equipment list. There is no reserve field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_Get_Equipment_list_response")]
	public class s2c_Get_Equipment_list_response : global::ProtoBuf.IExtensible
	{
		private uint _error_code;
		/// <summary>
		/// Never null. An empty list means no entries were sent, and a reader cannot tell that
		/// apart from an omitted field.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EquipmentInfo> _equipment_list = new global::System.Collections.Generic.List<EquipmentInfo>();

		public s2c_Get_Equipment_list_response()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, Name="equipment_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipmentInfo> equipment_list
		{
			get { return _equipment_list; }
		}

	}
}

namespace proto.new_message
{
	/// <summary>
	/// Combine request. item_type is a required string with no initializer, so it stays null until
	/// set, and it must be set before sending.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_item_composite_request")]
	public class c2s_item_composite_request : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unlike reserve, this field has no empty-string default, so an unset value is null rather
		/// than "".
		/// </summary>
		private string _item_type;
		private uint _item_id;
		private uint _item_num;
		private string _reserve = string.Empty;

		public c2s_item_composite_request()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="item_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string item_type
		{
			get { return _item_type; }
			set { _item_type = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Reply to a combine request. It echoes type, id and count, and adds left_num. All five
	/// non-reserve fields are required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_item_composite_response")]
	public class s2c_item_composite_response : global::ProtoBuf.IExtensible
	{
		private uint _error_code;
		private string _item_type;
		private uint _item_id;
		private uint _item_num;
		private uint _left_num;
		private string _reserve = string.Empty;

		public s2c_item_composite_response()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="item_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string item_type
		{
			get { return _item_type; }
			set { _item_type = value; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="left_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint left_num
		{
			get { return _left_num; }
			set { _left_num = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Decompose request with the same layout and tags as c2s_item_composite_request. Only the
	/// message name tells the two apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_item_decompose_request")]
	public class c2s_item_decompose_request : global::ProtoBuf.IExtensible
	{
		private string _item_type;
		private uint _item_id;
		private uint _item_num;
		private string _reserve = string.Empty;

		public c2s_item_decompose_request()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="item_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string item_type
		{
			get { return _item_type; }
			set { _item_type = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Reply to a decompose request, laid out like s2c_item_composite_response.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_item_decompose_response")]
	public class s2c_item_decompose_response : global::ProtoBuf.IExtensible
	{
		private uint _error_code;
		private string _item_type;
		private uint _item_id;
		private uint _item_num;
		private uint _left_num;
		private string _reserve = string.Empty;

		public s2c_item_decompose_response()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="item_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string item_type
		{
			get { return _item_type; }
			set { _item_type = value; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="left_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint left_num
		{
			get { return _left_num; }
			set { _left_num = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Enchant request for one equipment item. The field is spelled enchat_level on the wire, so
	/// renaming the Name string breaks compatibility with the peer.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_equipment_enchantment_request")]
	public class c2s_equipment_enchantment_request : global::ProtoBuf.IExtensible
	{
		private uint _equip_id;
		private uint _enchat_level;
		private string _reserve = string.Empty;

		public c2s_equipment_enchantment_request()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint equip_id
		{
			get { return _equip_id; }
			set { _equip_id = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="enchat_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint enchat_level
		{
			get { return _enchat_level; }
			set { _enchat_level = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Reply to an enchant request. equip_info is required, so it must be non-null whenever this is
	/// serialized.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_equipment_enchantment_response")]
	public class s2c_equipment_enchantment_response : global::ProtoBuf.IExtensible
	{
		private uint _error_code;
		private uint _equip_id;
		private uint _enchat_level;
		private EquipmentInfo _equip_info = null;
		private string _reserve = string.Empty;

		public s2c_equipment_enchantment_response()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint equip_id
		{
			get { return _equip_id; }
			set { _equip_id = value; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="enchat_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint enchat_level
		{
			get { return _enchat_level; }
			set { _enchat_level = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="equip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EquipmentInfo equip_info
		{
			get { return _equip_info; }
			set { _equip_info = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
	}
}
namespace proto.new_message
{
    /// <summary>
    /// Request to place a gem into slot pos of an equipment item in a city. gem_id is the only
    /// optional field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "c2s_add_gem_request")]
    public class c2s_add_gem_request : global::ProtoBuf.IExtensible
    {
        private uint _city_id;
        private uint _equip_id;
        private uint _pos;
        private uint _gem_id;

        public c2s_add_gem_request()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// DefaultValue(0) means a gem_id of 0 is not sent, and a reader sees 0 when the field is
        /// absent. A real gem id of 0 would therefore be indistinguishable from no gem.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "gem_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint gem_id
        {
            get { return _gem_id; }
            set { _gem_id = value; }
        }
    }
}

namespace proto.new_message
{
    /// <summary>
    /// Reply to add-gem. equip_info is optional here, unlike in the enchant reply, so readers must
    /// handle null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "s2c_add_gem_response")]
    public class s2c_add_gem_response : global::ProtoBuf.IExtensible
    {
        private uint _error_code;
        private uint _gem_id;
        private EquipmentInfo _equip_info = null;

        public s2c_add_gem_response()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "gem_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gem_id
        {
            get { return _gem_id; }
            set { _gem_id = value; }
        }

        /// <summary>
        /// DefaultValue(null) together with IsRequired=false: a null equip_info is omitted on write
        /// and stays null on read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "equip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EquipmentInfo equip_info
        {
            get { return _equip_info; }
            set { _equip_info = value; }
        }
    }
}

namespace proto.new_message
{
    /// <summary>
    /// Remove-gem request identifies the slot only by city, equipment and pos. No gem id is sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "c2s_remove_gem_request")]
    public class c2s_remove_gem_request : global::ProtoBuf.IExtensible
    {
        private uint _city_id;
        private uint _equip_id;
        private uint _pos;

        public c2s_remove_gem_request()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
    }
}

namespace proto.new_message
{
    /// <summary>
    /// Reply to remove-gem. equip_info may be null, the same as in s2c_add_gem_response.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "s2c_remove_gem_response")]
    public class s2c_remove_gem_response : global::ProtoBuf.IExtensible
    {
        private uint _error_code;
        private uint _equip_id;
        private EquipmentInfo _equip_info = null;

        public s2c_remove_gem_response()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "equip_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public EquipmentInfo equip_info
        {
            get { return _equip_info; }
            set { _equip_info = value; }
        }
    }
}

namespace proto.new_message
{
    /// <summary>
    /// Batch decompose request. It has no required fields, so an empty list serializes to an empty
    /// message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "c2s_equip_decompose_request")]
    public class c2s_equip_decompose_request : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null. Ids are sent in list order and duplicates are not removed here.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _equip_id = new global::System.Collections.Generic.List<uint>();

        public c2s_equip_decompose_request()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        /// <summary>
        /// Repeated uint without IsPacked, so each id is written with its own tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = "equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> equip_id
        {
            get { return _equip_id; }
        }

    }
}

namespace proto.new_message
{
    /// <summary>
    /// Reply to batch decompose. The returned equip_id list may differ from the one requested, and
    /// the caller should read it instead of assuming it matches the request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "s2c_equip_decompose_response")]
    public class s2c_equip_decompose_response : global::ProtoBuf.IExtensible
    {
        private uint _error_code;
        private readonly global::System.Collections.Generic.List<uint> _equip_id = new global::System.Collections.Generic.List<uint>();
        private string _reserve = string.Empty;

        public s2c_equip_decompose_response()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = "equip_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> equip_id
        {
            get { return _equip_id; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reserve
        {
            get { return _reserve; }
            set { _reserve = value; }
        }
    }
}
