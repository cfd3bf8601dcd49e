/*
 * Protobuf-net wire contracts for rewards, equipment operations, gems, item combining and
 * decomposing, shop purchases, artware listings and item use. Classes prefixed c2s_ carry
 * requests, and those prefixed s2c_ carry replies and pushes, most of which open with an error
 * code. Every property is bound to a numbered tag through ProtoMember, and those tags, not
 * property names or declaration order, decide the byte layout, so a tag can only change together
 * with the peer. Replies nest shared building blocks: EquipmentInfo holds lists of AttrGroup and
 * EquipProperty, and reward messages carry Reward_List, reward_info and Reward_Item_Data. The
 * classes only hold data, with plain getters and setters and no checks on values or call order.
 */
namespace proto.new_message
{
	/// <summary>
	/// Reply for one reward query, carrying a result code, the city, an operation code, a
	/// configuration id and the rewards themselves. Tags 1 to 5 are IsRequired, so protobuf-net
	/// writes error_code, city_id, reward_opr and config_id even when they hold 0. Reserve at tag 6
	/// is left out while it equals its empty-string default.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_get_reward_info_response")]
	public class s2c_get_reward_info_response : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Signed and varint-encoded under TwosComplement, so a negative code such as -1 is
		/// sign-extended to 64 bits and costs ten bytes, while 0 costs one byte. The same holds for
		/// _reward_opr and _config_id.
		/// </summary>
		private int _error_code;
		private uint _city_id;
		private int _reward_opr;
		private int _config_id;
		/// <summary>
		/// Starts as "" to match DefaultValue(""), so an untouched value is not written. A reader
		/// that finds no tag 6 keeps this initial value, so a missing reserve reads as "" rather
		/// than null.
		/// </summary>
		private string _reserve = string.Empty;
		/// <summary>
		/// Starts null, so a sender has to assign a Reward_List before any rewards can go out. On
		/// reading, an instance appears here only when tag 5 is present; otherwise the field stays
		/// null.
		/// </summary>
		private Reward_List _reward_list = null;
		
		public s2c_get_reward_info_response()
		{
		}

		/// <summary>
		/// No extension storage is kept: unknown fields from a newer peer go to a throwaway store,
		/// so they are dropped on read and not written back out.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			// Each call with createIfMissing true hands back a new, empty BufferExtension, so
			// nothing placed in one returned store is seen by a later call. With false the answer
			// is null, meaning no stored extension data.
			return createIfMissing ? new global::ProtoBuf.BufferExtension() : null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		
		/// <summary>
		/// Unsigned, unlike the signed fields around it, so it cannot carry a negative value. A
		/// city id of 300 encodes in two varint bytes, 0xAC 0x02.
		/// </summary>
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

		/// <summary>
		/// A nested message written length-delimited under tag 5. If a stream holds tag 5 twice,
		/// protobuf merges the second Reward_List into the first, so the two reward_info lists end
		/// up concatenated rather than the later one replacing the earlier.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::proto.new_message.Reward_List reward_list
		{
			get { return _reward_list; }
			set { _reward_list = value; }
		}

		/// <summary>
		/// Declared after reward_list and numbered 6. Protobuf-net emits fields in ascending tag
		/// order, so moving properties around in this class leaves the bytes unchanged, while
		/// renumbering a tag does not.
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
	/// Server push listing reward items for one city. item_list is repeated and has no IsRequired,
	/// so an empty list adds nothing to the message. A reader still gets an empty, non-null list
	/// from the field initializer.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_send_reward_info_ntf")]
	public class s2c_send_reward_info_ntf : global::ProtoBuf.IExtensible
	{
		private uint _city_id;
		/// <summary>
		/// Read-only and created with the instance. With no setter, protobuf-net adds each decoded
		/// Reward_Item_Data into this same list, so deserializing into an instance that already
		/// holds items appends to them instead of replacing them. Senders fill it with Add.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Reward_Item_Data> _item_list = new global::System.Collections.Generic.List<Reward_Item_Data>();
		private string _reserve = string.Empty;

		public s2c_send_reward_info_ntf()
		{
		}

		/// <summary>
		/// Returns null whatever createIfMissing says, so unlike s2c_get_reward_info_response this
		/// message offers no store for extension data. Every later class in this file follows the
		/// same pattern.
		/// </summary>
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
		/// Not packed, so each item is framed as its own tag-2 length-delimited record. Three items
		/// mean three tag-2 records, read back in the same order.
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
	/// Request that applies an operation to one piece of equipment. operation_type and equip_id are
	/// both required unsigned varints, so a 0 in either is still sent. The numeric meaning of
	/// operation_type is not defined anywhere in this file.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_Operation_Equip_Request")]
	public class c2s_Operation_Equip_Request : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Unsigned varint, so values up to 127 take one byte. An operation code of 5 is the single
		/// byte 0x05, following its tag byte 0x08 (field 1, wire type 0).
		/// </summary>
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
	/// Reply to an equipment operation: error_code and operation_type come first, then the affected
	/// equipment as a nested EquipmentInfo, then two time counters. It has exactly five tags and no
	/// reserve field, and every member is marked required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_Operation_Equip_response")]
	public class s2c_Operation_Equip_response : global::ProtoBuf.IExtensible
	{
		private uint _error_code;
		private uint _operation_type;
		/// <summary>
		/// Starts null, and a reader that receives no tag 3 keeps it null. Code that reads
		/// eqGroup's lists needs a null check first.
		/// </summary>
		private EquipmentInfo _eqGroup = null;
		/// <summary>
		/// Signed ints, so a negative left_time comes through unchanged but takes ten bytes under
		/// TwosComplement. Nothing in this class relates left_time to total_time.
		/// </summary>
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
	/// Has no members, so it serializes to an empty byte sequence. Its content alone cannot tell it
	/// apart from any other empty message.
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
	/// Reply carrying a result code and the equipment list. Each tag-2 record becomes a new
	/// EquipmentInfo appended to equipment_list in the order it appears. An empty list means no
	/// tag-2 records at all.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_Get_Equipment_list_response")]
	public class s2c_Get_Equipment_list_response : global::ProtoBuf.IExtensible
	{
		private uint _error_code;
		/// <summary>
		/// Never replaced, so readers can loop over it without a null check. Reusing one instance
		/// across several reads accumulates entries from all of them.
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
	//物品兑换（合成）
	//序列通道：Request_ItemComposite
	/// <summary>
	/// Combine request. item_type is a required string with no initializer, so it stays null until
	/// set, and it must be set before sending.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_item_composite_request")]
	public class c2s_item_composite_request : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The type codes listed on the property travel as text. Code 1 goes out as a length byte
		/// of 1 followed by one character byte, not as a varint.
		/// </summary>
		private string _item_type;
		private uint _item_id;
		/// <summary>
		/// Unsigned, so a count cannot be negative on the wire. Because the tag is required, an
		/// item_num of 0 is still written and reaches the peer as 0.
		/// </summary>
		private uint _item_num;
		private string _reserve = string.Empty;

		public c2s_item_composite_request()
		{
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		/// <summary>
		/// 需要合成的物品类型  0-物品合成 1-直接数量 2-直接加奖励 3-兑换
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="item_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string item_type
		{
			get { return _item_type; }
			set { _item_type = value; }
		}
		
		/// <summary>
		/// 需要合成的物品ID
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		/// <summary>
		/// 需要合成的物品数量
		/// </summary>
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
	/// Reply holding the same three item fields as c2s_item_composite_request, but under tags 2 to
	/// 4, because error_code takes tag 1. left_num at tag 5 and reserve at tag 6 follow. Copying
	/// tag numbers from the request into this reply would therefore misplace fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_item_composite_response")]
	public class s2c_item_composite_response : global::ProtoBuf.IExtensible
	{
		private uint _error_code;
		/// <summary>
		/// No initializer, so a reply built in code holds null here until assigned, while _reserve
		/// starts as "".
		/// </summary>
		private string _item_type;
		private uint _item_id;
		private uint _item_num;
		/// <summary>
		/// Unsigned, so it cannot report a negative remainder. A value of 0 is still written
		/// because the tag is required.
		/// </summary>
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
	//物品拆解（分解）
	//序列通道：Request_ItemDecompose
	/// <summary>
	/// Decompose request with the same layout and tags as c2s_item_composite_request. Only the
	/// message name tells the two apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_item_decompose_request")]
	public class c2s_item_decompose_request : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tag 1 holds a string, as in the combine request, so a type code is sent as characters
		/// rather than as a number.
		/// </summary>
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

		/// <summary>
		/// 需要分解的物品类型 0-物品合成 1-直接数量 2-直接加奖励 3-兑换
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="item_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string item_type
		{
			get { return _item_type; }
			set { _item_type = value; }
		}
		
		/// <summary>
		/// 需要合成的物品ID
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		
		/// <summary>
		/// 需要合成的物品数量
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}

		/// <summary>
		/// 保留字段
		/// </summary>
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
	/// Has the same six tags, types and order as s2c_item_composite_response, so bytes written for
	/// one decode into the other field for field. Only the contract name differs.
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
	/// Request naming one piece of equipment and a target enchat_level. Both are required unsigned
	/// varints, so a level of 0 is still written. Reserve at tag 3 is dropped while empty.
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
	/// Reply with error_code, the equipment id, the level and the updated EquipmentInfo at tag 4,
	/// followed by reserve at tag 5. Here equip_info is required, while the gem replies mark the
	/// same nested type optional.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_equipment_enchantment_response")]
	public class s2c_equipment_enchantment_response : global::ProtoBuf.IExtensible
	{
		private uint _error_code;
		private uint _equip_id;
		private uint _enchat_level;
		/// <summary>
		/// Starts null. A reply that carries no tag 4 leaves it null after reading.
		/// </summary>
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
    /// Request to place a gem into a slot of one equipment in a city. city_id, equip_id and pos are
    /// required, but gem_id is optional with a default of 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "c2s_add_gem_request")]
    public class c2s_add_gem_request : global::ProtoBuf.IExtensible
    {
        private uint _city_id;
        private uint _equip_id;
        /// <summary>
        /// A plain uint slot number. Nothing in this class checks it against a range or against
        /// EquipPos.
        /// </summary>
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
        /// Optional with DefaultValue(default(uint)), which is 0, so a gem_id of 0 is not written.
        /// A reader that finds no tag 4 keeps the field at 0, so sending 0 and sending nothing look
        /// the same to the peer.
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
    /// Reply to a gem placement: error_code and gem_id are required, and equip_info is optional.
    /// With DefaultValue(null), equip_info is written only when it holds an object, so readers have
    /// to expect null.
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
    /// Removal request with the same first three tags and types as c2s_add_gem_request, but without
    /// a gem_id at tag 4.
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
    /// Removal reply whose tag 2 is equip_id, whereas tag 2 in s2c_add_gem_response is gem_id. The
    /// two replies therefore cannot share decoding by tag, even though both end with an optional
    /// EquipmentInfo at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "s2c_remove_gem_response")]
    public class s2c_remove_gem_response : global::ProtoBuf.IExtensible
    {
        private uint _error_code;
        private uint _equip_id;
        /// <summary>
        /// Optional with a null default, so it is written only when set. After reading it is null
        /// whenever tag 3 was absent.
        /// </summary>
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
    /// Request listing several equipment ids to decompose in one message. The ids form a repeated
    /// uint field that is not packed, so each id is its own tag-1 varint. An empty list yields a
    /// message with no bytes at all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "c2s_equip_decompose_request")]
    public class c2s_equip_decompose_request : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Fill it with Add before sending. Duplicate ids are kept as given, since List&lt;uint&gt;
        /// does no de-duplication.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _equip_id = new global::System.Collections.Generic.List<uint>();

        public c2s_equip_decompose_request()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }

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
    /// Reply with error_code, the repeated equip_id list at tag 2, and reserve at tag 3, which is
    /// left out while empty.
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

namespace proto.new_message
{
	/// <summary>
	/// Artware record made of a table id, a state, a quality and two 64-bit timers. All five tags
	/// are required, so every field is written even at 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArtwareInfo")]
	public class ArtwareInfo : global::ProtoBuf.IExtensible
	{
		public ArtwareInfo() {}

		private uint _table_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint table_id
		{
			get { return _table_id; }
			set { _table_id = value; }
		}
		private uint _state;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint state
		{
			get { return _state; }
			set { _state = value; }
		}
		private uint _quality;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		/// <summary>
		/// A ulong under TwosComplement is a plain varint of up to ten bytes. A time of 3600 fits
		/// in two bytes, 0x90 0x1C.
		/// </summary>
		private ulong _total_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		private ulong _left_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A listing entry: table id, quality, an isLeague flag, an optional seller name and a
	/// three-part position at tags 5 to 7. seller_name is the only optional field; the rest are
	/// required and written even at 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArtwareSellInfo")]
	public class ArtwareSellInfo : global::ProtoBuf.IExtensible
	{
		public ArtwareSellInfo() {}

		private uint _table_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint table_id
		{
			get { return _table_id; }
			set { _table_id = value; }
		}
		private uint _quality;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		/// <summary>
		/// A uint rather than a bool, so any value, not only 0 or 1, passes through unchanged.
		/// Nothing here narrows it.
		/// </summary>
		private uint _isLeague;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"isLeague", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint isLeague
		{
			get { return _isLeague; }
			set { _isLeague = value; }
		}
		/// <summary>
		/// Optional with an empty default, so an empty name is not written. A reader that sees no
		/// tag 4 keeps "" from this initializer.
		/// </summary>
		private string _seller_name = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seller_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string seller_name
		{
			get { return _seller_name; }
			set { _seller_name = value; }
		}
		private uint _posK;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"posK", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint posK
		{
			get { return _posK; }
			set { _posK = value; }
		}
		private uint _posX;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint posX
		{
			get { return _posX; }
			set { _posX = value; }
		}
		private uint _posY;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint posY
		{
			get { return _posY; }
			set { _posY = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Pair of required unsigned ints. EquipmentInfo holds a list of these as group_data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttrGroup")]
	public class AttrGroup : global::ProtoBuf.IExtensible
	{
		public AttrGroup() {}

		private uint _groupID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"groupID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint groupID
		{
			get { return _groupID; }
			set { _groupID = value; }
		}
		private uint _rValue;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint rValue
		{
			get { return _rValue; }
			set { _rValue = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// EnumPassthru makes protobuf-net pass values outside 1 to 10 through as raw numbers rather
	/// than rejecting them. No member has the value 0, so default(EquipPos) is 0 and matches no
	/// named member.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"EquipPos", EnumPassthru = true)]
	public enum EquipPos
	{
		[global::ProtoBuf.ProtoEnum(Name=@"EquipPos_Weapon", Value=1)]
		EquipPos_Weapon = 1,

		[global::ProtoBuf.ProtoEnum(Name=@"EquipPos_header", Value=2)]
		EquipPos_header = 2,

		[global::ProtoBuf.ProtoEnum(Name=@"EquipPos_plastron", Value=3)]
		EquipPos_plastron = 3,

		[global::ProtoBuf.ProtoEnum(Name=@"EquipPos_hand", Value=4)]
		EquipPos_hand = 4,

		[global::ProtoBuf.ProtoEnum(Name=@"EquipPos_leg", Value=5)]
		EquipPos_leg = 5,

		[global::ProtoBuf.ProtoEnum(Name=@"EquipPos_foot", Value=6)]
		EquipPos_foot = 6,

		[global::ProtoBuf.ProtoEnum(Name=@"EquipPos_finger", Value=7)]
		EquipPos_finger = 7,

		[global::ProtoBuf.ProtoEnum(Name=@"EquipPos_finger2", Value=8)]
		EquipPos_finger2 = 8,

		/// <summary>
		/// The wire name and the C# name are both quipPos_accessory, so a lookup by name needs that
		/// exact spelling. The value 9 is what actually goes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"quipPos_accessory", Value=9)]
		quipPos_accessory = 9,

		[global::ProtoBuf.ProtoEnum(Name=@"EquipPos_accessory2", Value=10)]
		EquipPos_accessory2 = 10,
	}

	/// <summary>
	/// One named stat: propertytype is an optional string, while value and growthrate are required
	/// signed ints. EquipmentInfo and ItemInfo keep lists of these, and s2c_hero_property_response
	/// reuses the type for hero stats.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipProperty")]
	public class EquipProperty : global::ProtoBuf.IExtensible
	{
		public EquipProperty() {}

		private string _propertytype = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"propertytype", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string propertytype
		{
			get { return _propertytype; }
			set { _propertytype = value; }
		}
		/// <summary>
		/// Signed, so negative stats survive the trip, at ten bytes each under TwosComplement. A
		/// value of 0 is still written because the tag is required.
		/// </summary>
		private int _value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
		private int _growthrate;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"growthrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int growthrate
		{
			get { return _growthrate; }
			set { _growthrate = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Equipment record shared by the operation, list, enchantment and gem replies and by
	/// EquipData. Five required uints come first, then AttrGroup entries at tag 6. Repeated
	/// EquipProperty lists sit at tags 7, 8, 9 and 11, around the optional extend string at tag 10.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentInfo")]
	public class EquipmentInfo : global::ProtoBuf.IExtensible
	{
		public EquipmentInfo() {}

		private uint _ins_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ins_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ins_id
		{
			get { return _ins_id; }
			set { _ins_id = value; }
		}
		private uint _item_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private uint _hero_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		private uint _pos;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private uint _quality;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		/// <summary>
		/// The repeated fields are read-only lists created with the instance, so a reader never
		/// sees null for them. Decoding into an existing EquipmentInfo appends to each list rather
		/// than clearing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<AttrGroup> _group_data = new global::System.Collections.Generic.List<AttrGroup>();
		[global::ProtoBuf.ProtoMember(6, Name=@"group_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AttrGroup> group_data
		{
			get { return _group_data; }
		}
		private readonly global::System.Collections.Generic.List<EquipProperty> _main_property = new global::System.Collections.Generic.List<EquipProperty>();
		[global::ProtoBuf.ProtoMember(7, Name=@"main_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipProperty> main_property
		{
			get { return _main_property; }
		}
		private readonly global::System.Collections.Generic.List<EquipProperty> _sub_property = new global::System.Collections.Generic.List<EquipProperty>();
		[global::ProtoBuf.ProtoMember(8, Name=@"sub_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipProperty> sub_property
		{
			get { return _sub_property; }
		}
		private readonly global::System.Collections.Generic.List<EquipProperty> _refine_property = new global::System.Collections.Generic.List<EquipProperty>();
		[global::ProtoBuf.ProtoMember(9, Name=@"refine_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipProperty> refine_property
		{
			get { return _refine_property; }
		}
		private string _extend = string.Empty;
		/// <summary>
		/// Tag 10 sits between the property lists. Because protobuf-net writes in tag order, extend
		/// is emitted after refine_property and before gem_property.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string extend
		{
			get { return _extend; }
			set { _extend = value; }
		}
		/// <summary>
		/// Same EquipProperty shape as the other three lists, so only the tag tells a gem entry
		/// from a main, sub or refine entry. Tags 7, 8, 9 and 11 must therefore match the peer
		/// exactly.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EquipProperty> _gem_property = new global::System.Collections.Generic.List<EquipProperty>();
		[global::ProtoBuf.ProtoMember(11, Name=@"gem_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipProperty> gem_property
		{
			get { return _gem_property; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Two required signed counts. The class does not relate left to total in any way.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemCount")]
	public class ItemCount : global::ProtoBuf.IExtensible
	{
		public ItemCount() {}

		private int _total;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int total
		{
			get { return _total; }
			set { _total = value; }
		}
		private int _left;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left
		{
			get { return _left; }
			set { _left = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Generic item record with an id, a count, a signed property value and an optional extend
	/// string, plus main and sub EquipProperty lists at tags 5 and 6. EquipmentInfo keeps its
	/// matching lists at tags 7 and 8, so the two types do not share tag numbers for these lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemInfo")]
	public class ItemInfo : global::ProtoBuf.IExtensible
	{
		public ItemInfo() {}

		private uint _Item_Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Item_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Item_Id
		{
			get { return _Item_Id; }
			set { _Item_Id = value; }
		}
		private uint _Item_count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Item_count
		{
			get { return _Item_count; }
			set { _Item_count = value; }
		}
		private int _property;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"property", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int property
		{
			get { return _property; }
			set { _property = value; }
		}
		private string _extend = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string extend
		{
			get { return _extend; }
			set { _extend = value; }
		}
		private readonly global::System.Collections.Generic.List<EquipProperty> _main_property = new global::System.Collections.Generic.List<EquipProperty>();
		[global::ProtoBuf.ProtoMember(5, Name=@"main_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipProperty> main_property
		{
			get { return _main_property; }
		}
		private readonly global::System.Collections.Generic.List<EquipProperty> _sub_property = new global::System.Collections.Generic.List<EquipProperty>();
		[global::ProtoBuf.ProtoMember(6, Name=@"sub_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipProperty> sub_property
		{
			get { return _sub_property; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Wrapper whose only content is the repeated ItemInfo list at tag 1. An empty list serializes
	/// to no bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemList")]
	public class ItemList : global::ProtoBuf.IExtensible
	{
		public ItemList() {}

		private readonly global::System.Collections.Generic.List<ItemInfo> _item_list = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> item_list
		{
			get { return _item_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Single reward entry. Here item_type is an optional string and item_id and item_num are
	/// signed ints, whereas the combine and decompose requests use a required item_type and
	/// unsigned fields. A non-negative int and a uint of equal value share the same varint bytes,
	/// so values from 0 to 2147483647 read back equal across the two.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Reward_Item_Data")]
	public class Reward_Item_Data : global::ProtoBuf.IExtensible
	{
		public Reward_Item_Data() {}

		/// <summary>
		/// An empty item_type is not written. A reader that finds no tag 1 keeps "" from this
		/// initializer.
		/// </summary>
		private string _item_type = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string item_type
		{
			get { return _item_type; }
			set { _item_type = value; }
		}
		private int _item_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _item_num;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Wraps the repeated reward_info list. s2c_get_reward_info_response carries one of these at
	/// its tag 5.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Reward_List")]
	public class Reward_List : global::ProtoBuf.IExtensible
	{
		public Reward_List() {}

		private readonly global::System.Collections.Generic.List<reward_info> _reward_list = new global::System.Collections.Generic.List<reward_info>();
		[global::ProtoBuf.ProtoMember(1, Name=@"reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<reward_info> reward_list
		{
			get { return _reward_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Holds one required table_id at tag 1, written even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_artware_list_request")]
	public class c2s_artware_list_request : global::ProtoBuf.IExtensible
	{
		public c2s_artware_list_request() {}

		private uint _table_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"table_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint table_id
		{
			get { return _table_id; }
			set { _table_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Purchase request with four required unsigned fields and an optional extend string.
	/// order_number, costs_type and item_id take tags 1 to 3, the same slots
	/// c2s_buyitem_use_request uses.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_buyitem_request")]
	public class c2s_buyitem_request : global::ProtoBuf.IExtensible
	{
		public c2s_buyitem_request() {}

		private uint _order_number;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"order_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint order_number
		{
			get { return _order_number; }
			set { _order_number = value; }
		}
		private uint _costs_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"costs_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint costs_type
		{
			get { return _costs_type; }
			set { _costs_type = value; }
		}
		private uint _item_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		/// <summary>
		/// Unsigned and required, so a count of 0 is still sent.
		/// </summary>
		private uint _item_count;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_count
		{
			get { return _item_count; }
			set { _item_count = value; }
		}
		private string _extend = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string extend
		{
			get { return _extend; }
			set { _extend = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Buy-and-use request laid out like c2s_buyitem_request for tags 1 to 3. It has usenum at tag
	/// 4 where that request has item_count, and param at tag 5 where it has extend.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_buyitem_use_request")]
	public class c2s_buyitem_use_request : global::ProtoBuf.IExtensible
	{
		public c2s_buyitem_use_request() {}

		private uint _order_number;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"order_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint order_number
		{
			get { return _order_number; }
			set { _order_number = value; }
		}
		private uint _costs_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"costs_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint costs_type
		{
			get { return _costs_type; }
			set { _costs_type = value; }
		}
		private uint _item_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private uint _usenum;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"usenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint usenum
		{
			get { return _usenum; }
			set { _usenum = value; }
		}
		private string _param = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string param
		{
			get { return _param; }
			set { _param = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Equip request with heroid, equipid and pos, all required uints. pos uses tag 3 here but tag
	/// 2 in c2s_take_off_equip_request.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_put_on_equip_request")]
	public class c2s_put_on_equip_request : global::ProtoBuf.IExtensible
	{
		public c2s_put_on_equip_request() {}

		/// <summary>
		/// s2c_put_on_equip_response declares the same names as signed ints. Non-negative values
		/// below 2147483648 encode to identical varint bytes either way.
		/// </summary>
		private uint _heroid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private uint _equipid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"equipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint equipid
		{
			get { return _equipid; }
			set { _equipid = value; }
		}
		private uint _pos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Unequip request carrying a hero and a slot but no equipment id, so the message identifies
	/// the item only by hero and slot.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_take_off_equip_request")]
	public class c2s_take_off_equip_request : global::ProtoBuf.IExtensible
	{
		public c2s_take_off_equip_request() {}

		private uint _heroid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private uint _pos;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Use request with item_id and usenum required and param optional. An empty param is left out
	/// and reads back as "".
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_useitem_request")]
	public class c2s_useitem_request : global::ProtoBuf.IExtensible
	{
		public c2s_useitem_request() {}

		private uint _item_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private uint _usenum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"usenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint usenum
		{
			get { return _usenum; }
			set { _usenum = value; }
		}
		private string _param = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string param
		{
			get { return _param; }
			set { _param = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reward entry made of three required signed ints: type, id and value. Reward_List holds these
	/// in its repeated tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reward_info")]
	public class reward_info : global::ProtoBuf.IExtensible
	{
		public reward_info() {}

		private int _reward_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reward_type
		{
			get { return _reward_type; }
			set { _reward_type = value; }
		}
		private int _reward_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reward_id
		{
			get { return _reward_id; }
			set { _reward_id = value; }
		}
		private int _reward_value;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reward_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reward_value
		{
			get { return _reward_value; }
			set { _reward_value = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply holding only the repeated ArtwareSellInfo list, with no error code. Zero entries
	/// serialize to no bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_artware_list_response")]
	public class s2c_artware_list_response : global::ProtoBuf.IExtensible
	{
		public s2c_artware_list_response() {}

		private readonly global::System.Collections.Generic.List<ArtwareSellInfo> _sell_list = new global::System.Collections.Generic.List<ArtwareSellInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"sell_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ArtwareSellInfo> sell_list
		{
			get { return _sell_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Purchase reply: error_code at tag 1, then order_number, costs_type, item_id and item_count
	/// at tags 2 to 5, one tag higher than in c2s_buyitem_request. costs, costs_quantity and the
	/// optional extend at tag 8 follow.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_buyitem_response")]
	public class s2c_buyitem_response : global::ProtoBuf.IExtensible
	{
		public s2c_buyitem_response() {}

		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private uint _order_number;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"order_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint order_number
		{
			get { return _order_number; }
			set { _order_number = value; }
		}
		private uint _costs_type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"costs_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint costs_type
		{
			get { return _costs_type; }
			set { _costs_type = value; }
		}
		private uint _item_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private uint _item_count;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_count
		{
			get { return _item_count; }
			set { _item_count = value; }
		}
		/// <summary>
		/// costs and costs_quantity are required unsigned ints, so both are written even when 0.
		/// </summary>
		private uint _costs;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"costs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint costs
		{
			get { return _costs; }
			set { _costs = value; }
		}
		private uint _costs_quantity;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"costs_quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint costs_quantity
		{
			get { return _costs_quantity; }
			set { _costs_quantity = value; }
		}
		private string _extend = string.Empty;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string extend
		{
			get { return _extend; }
			set { _extend = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply to buy-and-use that shares tags 1 to 7 with s2c_buyitem_response, so decoding for
	/// those tags can be common. Tag 5 is item_count here even though the request sent usenum, and
	/// tag 8 is param instead of extend. Both tag-8 fields are optional strings, so the bytes match
	/// there too.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_buyitem_use_response")]
	public class s2c_buyitem_use_response : global::ProtoBuf.IExtensible
	{
		public s2c_buyitem_use_response() {}

		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private uint _order_number;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"order_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint order_number
		{
			get { return _order_number; }
			set { _order_number = value; }
		}
		private uint _costs_type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"costs_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint costs_type
		{
			get { return _costs_type; }
			set { _costs_type = value; }
		}
		private uint _item_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private uint _item_count;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_count
		{
			get { return _item_count; }
			set { _item_count = value; }
		}
		private uint _costs;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"costs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint costs
		{
			get { return _costs; }
			set { _costs = value; }
		}
		private uint _costs_quantity;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"costs_quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint costs_quantity
		{
			get { return _costs_quantity; }
			set { _costs_quantity = value; }
		}
		private string _param = string.Empty;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string param
		{
			get { return _param; }
			set { _param = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply for one hero's equipment: a signed heroid and a repeated list of EquipData, each
	/// pairing a slot with a nested EquipmentInfo. An empty list writes nothing after the heroid.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_hero_equip_response")]
	public class s2c_get_hero_equip_response : global::ProtoBuf.IExtensible
	{
		public s2c_get_hero_equip_response() {}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private readonly global::System.Collections.Generic.List<EquipData> _equiplist = new global::System.Collections.Generic.List<EquipData>();
		[global::ProtoBuf.ProtoMember(2, Name=@"equiplist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipData> equiplist
		{
			get { return _equiplist; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Item listing reply. error_code and type are written even at 0 because they are required, and
	/// ItemGroup adds one tag-3 record per ItemInfo.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_getplayeritem_response")]
	public class s2c_getplayeritem_response : global::ProtoBuf.IExtensible
	{
		public s2c_getplayeritem_response() {}

		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private uint _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}
		private readonly global::System.Collections.Generic.List<ItemInfo> _ItemGroup = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"ItemGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> ItemGroup
		{
			get { return _ItemGroup; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Equip reply with error_id at tag 1, then heroid, equipid and pos at tags 2 to 4, all signed
	/// ints. The request's three fields sit one tag lower.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_put_on_equip_response")]
	public class s2c_put_on_equip_response : global::ProtoBuf.IExtensible
	{
		public s2c_put_on_equip_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private int _heroid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private int _equipid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"equipid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int equipid
		{
			get { return _equipid; }
			set { _equipid = value; }
		}
		private int _pos;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Unequip reply with error_id, heroid and pos as required signed ints at tags 1 to 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_take_off_equip_response")]
	public class s2c_take_off_equip_response : global::ProtoBuf.IExtensible
	{
		public s2c_take_off_equip_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private int _heroid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private int _pos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Use reply. error_code, item_id, usenum and leftnum are required uints, so each is written
	/// even at 0. param at tag 5 is skipped while empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_useitem_response")]
	public class s2c_useitem_response : global::ProtoBuf.IExtensible
	{
		public s2c_useitem_response() {}

		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private uint _item_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private uint _usenum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"usenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint usenum
		{
			get { return _usenum; }
			set { _usenum = value; }
		}
		private uint _leftnum;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"leftnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint leftnum
		{
			get { return _leftnum; }
			set { _leftnum = value; }
		}
		private string _param = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string param
		{
			get { return _param; }
			set { _param = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Shop entry pairing an unsigned item_id with a signed item_count, so a negative count can be
	/// carried.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"shop_item")]
	public class shop_item : global::ProtoBuf.IExtensible
	{
		public shop_item() {}

		private uint _item_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _item_count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int item_count
		{
			get { return _item_count; }
			set { _item_count = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
