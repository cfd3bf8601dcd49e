/*
 * Magic, card and box messages, each declared as a protobuf-net contract made only of fields,
 * lists and nested messages, with no logic. The fields go on the wire only by their ProtoMember
 * numbers and encodings, so both ends must agree on each number and type; property names and
 * declaration order do not travel. Nested types such as CardReleaseInfo, magic_card_info,
 * MagicBoxInfo and magic_keep_info ride inside the repeated and optional members of the c2s_ and
 * s2c_ classes. Lists are created with their owner and exposed getter-only, while optional
 * sub-messages start as null and stay null when their field is absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// All five fields are required, so every instance writes all five even when they are zero.
	/// This class is the element type of s2c_Check_Card_Release_Response.card_list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardReleaseData")]
	public class CardReleaseData : global::ProtoBuf.IExtensible
	{
		public CardReleaseData() {}

		private uint _card_id;
		/// <summary>
		/// IsRequired = true makes protobuf-net write the field even at its default, so card_id 0
		/// still costs two bytes (key 0x08, value 0x00). TwosComplement is the plain varint, where
		/// 0 to 127 fit in one byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint card_id
		{
			get { return _card_id; }
			set { _card_id = value; }
		}
		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private uint _tar_castle_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tar_castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tar_castle_id
		{
			get { return _tar_castle_id; }
			set { _tar_castle_id = value; }
		}
		/// <summary>
		/// state and reverse are signed TwosComplement ints, so a negative value goes out as a
		/// ten-byte varint while 0 to 127 take one byte.
		/// </summary>
		private int _state;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _reverse;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reverse
		{
			get { return _reverse; }
			set { _reverse = value; }
		}
		/// <summary>
		/// Returning null leaves no store for field numbers this contract does not declare, so such
		/// fields are skipped on read and are not written again if the object is re-serialized;
		/// every class below does the same.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Matches CardReleaseData through tar_castle_id but puts reverse at tag 4 where
	/// CardReleaseData has state, so reading one layout as the other would put reverse into state
	/// without any error. This class is the element type of
	/// c2s_Check_Card_Release_Request.card_list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CardReleaseInfo")]
	public class CardReleaseInfo : global::ProtoBuf.IExtensible
	{
		public CardReleaseInfo() {}

		private uint _card_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint card_id
		{
			get { return _card_id; }
			set { _card_id = value; }
		}
		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private uint _tar_castle_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tar_castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tar_castle_id
		{
			get { return _tar_castle_id; }
			set { _tar_castle_id = value; }
		}
		private int _reverse;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reverse
		{
			get { return _reverse; }
			set { _reverse = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Sent as the optional info member of s2c_Get_Magic_Box_Info_Response. itemid is unsigned
	/// while count and both times are signed ints, and all four fields are always written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FreeMagicBoxInfo")]
	public class FreeMagicBoxInfo : global::ProtoBuf.IExtensible
	{
		public FreeMagicBoxInfo() {}

		private uint _itemid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private int _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private int _total_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		private int _left_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Shares tags 1 and 3 with FreeMagicBoxInfo but holds state at tag 2 and cur_time at tag 4
	/// where the free box has count and left_time. The response keeps the two under different tags
	/// (2 and 3), so they are never mixed up on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LegendMagicBoxInfo")]
	public class LegendMagicBoxInfo : global::ProtoBuf.IExtensible
	{
		public LegendMagicBoxInfo() {}

		private uint _itemid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private int _state;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _total_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		private int _cur_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cur_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cur_time
		{
			get { return _cur_time; }
			set { _cur_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Unlike the other box types, the item id here is a signed int, so it covers only 0 to
	/// 2147483647 for non-negative ids. Each entry of the response's boxList is written as its own
	/// length-delimited field 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MagicBoxInfo")]
	public class MagicBoxInfo : global::ProtoBuf.IExtensible
	{
		public MagicBoxInfo() {}

		private int _Item_Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Item_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Item_Id
		{
			get { return _Item_Id; }
			set { _Item_Id = value; }
		}
		private int _Item_count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Item_count
		{
			get { return _Item_count; }
			set { _Item_count = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MagicRecordInfo")]
	public class MagicRecordInfo : global::ProtoBuf.IExtensible
	{
		public MagicRecordInfo() {}

		/// <summary>
		/// Optional with an empty-string default: an empty role_name is not written, and a reader
		/// that gets no field 1 keeps string.Empty here, not null; league_tag behaves the same at
		/// tag 2.
		/// </summary>
		private string _role_name = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		private string _league_tag = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_tag
		{
			get { return _league_tag; }
			set { _league_tag = value; }
		}
		/// <summary>
		/// magic_id is signed here but unsigned in magic_card_info; values from 0 to 2147483647
		/// encode to the same varint bytes under either type.
		/// </summary>
		private int _magic_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_id
		{
			get { return _magic_id; }
			set { _magic_id = value; }
		}
		private int _magic_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"magic_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_time
		{
			get { return _magic_time; }
			set { _magic_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// tarotID is always written; cipher entries follow as repeated length-delimited field 2, one
	/// per TatotCipher, and an empty list adds nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TarotCard")]
	public class TarotCard : global::ProtoBuf.IExtensible
	{
		public TarotCard() {}

		private int _tarotID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tarotID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tarotID
		{
			get { return _tarotID; }
			set { _tarotID = value; }
		}
		/// <summary>
		/// The list is built with the object and has no setter, so it is never null and callers add
		/// to it rather than assign a new one; deserializing into an existing instance appends to
		/// what the list already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TatotCipher> _cipher = new global::System.Collections.Generic.List<TatotCipher>();
		[global::ProtoBuf.ProtoMember(2, Name=@"cipher", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<TatotCipher> cipher
		{
			get { return _cipher; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// The only field is the repeated card_list, so an empty request serializes to zero bytes.
	/// s2c_Check_Card_Release_Response uses the same tag 1 for its card_list but with
	/// CardReleaseData elements, whose tag 4 has a different meaning.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Check_Card_Release_Request")]
	public class c2s_Check_Card_Release_Request : global::ProtoBuf.IExtensible
	{
		public c2s_Check_Card_Release_Request() {}

		private readonly global::System.Collections.Generic.List<CardReleaseInfo> _card_list = new global::System.Collections.Generic.List<CardReleaseInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"card_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CardReleaseInfo> card_list
		{
			get { return _card_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// type is required and signed, so even type 0 is sent as the two bytes 0x08 0x00; a negative
	/// type would take eleven bytes with its key.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_Magic_Box_Info_Request")]
	public class c2s_Get_Magic_Box_Info_Request : global::ProtoBuf.IExtensible
	{
		public c2s_Get_Magic_Box_Info_Request() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A castle_id of 300 encodes as 0x08 0xAC 0x02, three bytes in all, because values from 128 to
	/// 16383 need two varint bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_Magic_Record_Request")]
	public class c2s_Get_Magic_Record_Request : global::ProtoBuf.IExtensible
	{
		public c2s_Get_Magic_Record_Request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Pairs a signed type with an unsigned box_Id; s2c_Open_Magic_Box_Response declares both under
	/// the same tags and types, so the two values line up field for field across the pair.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Open_Magic_Box_Request")]
	public class c2s_Open_Magic_Box_Request : global::ProtoBuf.IExtensible
	{
		public c2s_Open_Magic_Box_Request() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private uint _box_Id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"box_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint box_Id
		{
			get { return _box_Id; }
			set { _box_Id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// targert_x and targert_y are signed TwosComplement, so a coordinate of -1 costs ten bytes
	/// while 0 to 127 cost one. s2c_castle_magic_event_notify uses these same three tags and types
	/// for castle_id and the coordinates.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castle_magic_detail_info_request")]
	public class c2s_castle_magic_detail_info_request : global::ProtoBuf.IExtensible
	{
		public c2s_castle_magic_detail_info_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _targert_x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targert_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targert_x
		{
			get { return _targert_x; }
			set { _targert_x = value; }
		}
		private int _targert_y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targert_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targert_y
		{
			get { return _targert_y; }
			set { _targert_y = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// castle_id is at tag 1 and card_id at tag 2, the opposite of the card_id-first order in
	/// CardReleaseData, so copying values between these types must go by name, not by position.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_delete_card_from_ready_request")]
	public class c2s_delete_card_from_ready_request : global::ProtoBuf.IExtensible
	{
		public c2s_delete_card_from_ready_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private uint _card_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint card_id
		{
			get { return _card_id; }
			set { _card_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries castle_id alone, the same layout as c2s_Get_Magic_Record_Request,
	/// c2s_self_magic_tower_info_request and c2s_self_release_magic_Info_request. The bytes alone
	/// cannot tell these apart, so the receiver must already know which contract to read.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_level_upgarde_request")]
	public class c2s_magic_level_upgarde_request : global::ProtoBuf.IExtensible
	{
		public c2s_magic_level_upgarde_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Two required uints, both always written, so a skill_id of 0 is sent rather than left out.
	/// c2s_magic_skill_upgrade_request below has exactly the same layout.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_skill_unlock_request")]
	public class c2s_magic_skill_unlock_request : global::ProtoBuf.IExtensible
	{
		public c2s_magic_skill_unlock_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private uint _skill_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Byte for byte the same shape as the unlock request; a tag or type change in one of the two
	/// does not carry over to the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_skill_upgrade_request")]
	public class c2s_magic_skill_upgrade_request : global::ProtoBuf.IExtensible
	{
		public c2s_magic_skill_upgrade_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private uint _skill_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// magic_material_list is a repeated uint without IsPacked, so each id goes out with its own
	/// key: ids 1, 2 and 3 become 0x10 0x01 0x10 0x02 0x10 0x03, and an empty list writes nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_strength_devour_request")]
	public class c2s_magic_strength_devour_request : global::ProtoBuf.IExtensible
	{
		public c2s_magic_strength_devour_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private readonly global::System.Collections.Generic.List<uint> _magic_material_list = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(2, Name=@"magic_material_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> magic_material_list
		{
			get { return _magic_material_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// skill_list uses the same unpacked uint encoding at tag 2. It is created with the request and
	/// has no setter, so ids are added to it instead of a new list being assigned.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_tower_skill_prepare_request")]
	public class c2s_magic_tower_skill_prepare_request : global::ProtoBuf.IExtensible
	{
		public c2s_magic_tower_skill_prepare_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private readonly global::System.Collections.Generic.List<uint> _skill_list = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(2, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> skill_list
		{
			get { return _skill_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Five required numeric fields plus the optional param string at tag 6. targert_castle_id is
	/// unsigned while both coordinates are signed.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_magic_tower_skill_release_request")]
	public class c2s_magic_tower_skill_release_request : global::ProtoBuf.IExtensible
	{
		public c2s_magic_tower_skill_release_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private uint _skill_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		private uint _targert_castle_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targert_castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint targert_castle_id
		{
			get { return _targert_castle_id; }
			set { _targert_castle_id = value; }
		}
		private int _targert_x;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"targert_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targert_x
		{
			get { return _targert_x; }
			set { _targert_x = value; }
		}
		private int _targert_y;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"targert_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targert_y
		{
			get { return _targert_y; }
			set { _targert_y = value; }
		}
		/// <summary>
		/// param defaults to empty and an empty value is not written, so a reader cannot tell an
		/// empty param from one that was never set; either way it reads back as string.Empty.
		/// </summary>
		private string _param = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// A single required uint, written even when castle_id is 0, so the serialized message is never
	/// empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_self_magic_tower_info_request")]
	public class c2s_self_magic_tower_info_request : global::ProtoBuf.IExtensible
	{
		public c2s_self_magic_tower_info_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Contract names do not go on the wire, only tag numbers and values, so this layout matches
	/// the other castle-only requests byte for byte despite its different Name.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_self_release_magic_Info_request")]
	public class c2s_self_release_magic_Info_request : global::ProtoBuf.IExtensible
	{
		public c2s_self_release_magic_Info_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// is_ready is a bool in Default format, written as a one-byte varint 0 or 1 and always present
	/// since it is required. magic_id is unsigned here while magic_level is signed.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"magic_card_info")]
	public class magic_card_info : global::ProtoBuf.IExtensible
	{
		public magic_card_info() {}

		private uint _magic_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint magic_id
		{
			get { return _magic_id; }
			set { _magic_id = value; }
		}
		private int _magic_level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_level
		{
			get { return _magic_level; }
			set { _magic_level = value; }
		}
		private bool _is_ready;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"is_ready", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool is_ready
		{
			get { return _is_ready; }
			set { _is_ready = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Wraps a single repeated card_list so that an optional member can hold a whole list.
	/// skill_list and release_magic_list in this file are of this type and are null when their
	/// field is absent, whereas a bare list field always exists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"magic_card_list")]
	public class magic_card_list : global::ProtoBuf.IExtensible
	{
		public magic_card_list() {}

		private readonly global::System.Collections.Generic.List<magic_card_info> _card_list = new global::System.Collections.Generic.List<magic_card_info>();
		[global::ProtoBuf.ProtoMember(1, Name=@"card_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<magic_card_info> card_list
		{
			get { return _card_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A buff id plus source and target coordinates, all required. Every entry therefore costs at
	/// least ten bytes: five one-byte keys and five values of at least one byte each.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"magic_keep_info")]
	public class magic_keep_info : global::ProtoBuf.IExtensible
	{
		public magic_keep_info() {}

		private uint _buff_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint buff_id
		{
			get { return _buff_id; }
			set { _buff_id = value; }
		}
		private int _magic_from_x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_from_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_from_x
		{
			get { return _magic_from_x; }
			set { _magic_from_x = value; }
		}
		private int _magic_from_y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_from_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_from_y
		{
			get { return _magic_from_y; }
			set { _magic_from_y = value; }
		}
		private int _magic_targert_x;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"magic_targert_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_targert_x
		{
			get { return _magic_targert_x; }
			set { _magic_targert_x = value; }
		}
		private int _magic_targert_y;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"magic_targert_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_targert_y
		{
			get { return _magic_targert_y; }
			set { _magic_targert_y = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Four required ints and an optional reserve string that is left out when empty. last_update
	/// is a signed 32-bit int, so whatever it holds must fit between -2147483648 and 2147483647.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"magic_resource_info")]
	public class magic_resource_info : global::ProtoBuf.IExtensible
	{
		public magic_resource_info() {}

		private int _magic_cur;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"magic_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_cur
		{
			get { return _magic_cur; }
			set { _magic_cur = value; }
		}
		private int _magic_max;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_max
		{
			get { return _magic_max; }
			set { _magic_max = value; }
		}
		private int _magic_recover;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_recover", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_recover
		{
			get { return _magic_recover; }
			set { _magic_recover = value; }
		}
		private int _last_update;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"last_update", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int last_update
		{
			get { return _last_update; }
			set { _last_update = value; }
		}
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Each CardReleaseData entry is written as field 1 with key 0x0A and a length prefix. An entry
	/// whose five values are all below 128 has a 10-byte body and 2 bytes of framing, 12 bytes in
	/// all.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Check_Card_Release_Response")]
	public class s2c_Check_Card_Release_Response : global::ProtoBuf.IExtensible
	{
		public s2c_Check_Card_Release_Response() {}

		private readonly global::System.Collections.Generic.List<CardReleaseData> _card_list = new global::System.Collections.Generic.List<CardReleaseData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"card_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CardReleaseData> card_list
		{
			get { return _card_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Holds type plus several sources of box data: optional info and legend sub-messages, the
	/// repeated boxList, and three optional DragonBoxInfo members. Optional members stay null when
	/// their field is missing, so readers must check info, legend, dragonGold, dragonMagic and
	/// onlineBox for null before use, while boxList is always a list, possibly empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Get_Magic_Box_Info_Response")]
	public class s2c_Get_Magic_Box_Info_Response : global::ProtoBuf.IExtensible
	{
		public s2c_Get_Magic_Box_Info_Response() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// DefaultValue(null) with IsRequired = false means a null info is not written at all, and
		/// a message without field 2 reads back with info still null.
		/// </summary>
		private FreeMagicBoxInfo _info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public FreeMagicBoxInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		private LegendMagicBoxInfo _legend = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"legend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public LegendMagicBoxInfo legend
		{
			get { return _legend; }
			set { _legend = value; }
		}
		private readonly global::System.Collections.Generic.List<MagicBoxInfo> _boxList = new global::System.Collections.Generic.List<MagicBoxInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"boxList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MagicBoxInfo> boxList
		{
			get { return _boxList; }
		}
		/// <summary>
		/// dragonGold, dragonMagic and onlineBox share the DragonBoxInfo type and differ only by
		/// tag (5, 6, 7), so swapping tags would move one box's data into another member without
		/// any error.
		/// </summary>
		private DragonBoxInfo _dragonGold = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dragonGold", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public DragonBoxInfo dragonGold
		{
			get { return _dragonGold; }
			set { _dragonGold = value; }
		}
		private DragonBoxInfo _dragonMagic = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dragonMagic", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public DragonBoxInfo dragonMagic
		{
			get { return _dragonMagic; }
			set { _dragonMagic = value; }
		}
		private DragonBoxInfo _onlineBox = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"onlineBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public DragonBoxInfo onlineBox
		{
			get { return _onlineBox; }
			set { _onlineBox = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// castle_id and reverse are always written, 0 included. record_list adds one length-delimited
	/// field 2 per MagicRecordInfo and nothing when it is empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Get_Magic_Record_Response")]
	public class s2c_Get_Magic_Record_Response : global::ProtoBuf.IExtensible
	{
		public s2c_Get_Magic_Record_Response() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private readonly global::System.Collections.Generic.List<MagicRecordInfo> _record_list = new global::System.Collections.Generic.List<MagicRecordInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"record_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MagicRecordInfo> record_list
		{
			get { return _record_list; }
		}
		private int _reverse;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reverse
		{
			get { return _reverse; }
			set { _reverse = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// error_code is a signed int here, while the delete-card and card-stars responses declare
	/// theirs as uint. item is optional, left off the wire when empty, and reads back as
	/// string.Empty, not null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Open_Magic_Box_Response")]
	public class s2c_Open_Magic_Box_Response : global::ProtoBuf.IExtensible
	{
		public s2c_Open_Magic_Box_Response() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private uint _box_Id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"box_Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint box_Id
		{
			get { return _box_Id; }
			set { _box_Id = value; }
		}
		private int _error_code;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private string _item = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string item
		{
			get { return _item; }
			set { _item = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Mixes both list styles: buff_list and magic_keep_list are bare repeated fields that are
	/// never null, while skill_list is an optional magic_card_list that is null when field 5 is
	/// missing. user_name and league_name are skipped when empty, whereas league_id and cur_mana
	/// are always written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_magic_detail_info_response")]
	public class s2c_castle_magic_detail_info_response : global::ProtoBuf.IExtensible
	{
		public s2c_castle_magic_detail_info_response() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _magic_strength;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_strength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_strength
		{
			get { return _magic_strength; }
			set { _magic_strength = value; }
		}
		private readonly global::System.Collections.Generic.List<buff_info> _buff_list = new global::System.Collections.Generic.List<buff_info>();
		[global::ProtoBuf.ProtoMember(3, Name=@"buff_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buff_info> buff_list
		{
			get { return _buff_list; }
		}
		private readonly global::System.Collections.Generic.List<magic_keep_info> _magic_keep_list = new global::System.Collections.Generic.List<magic_keep_info>();
		[global::ProtoBuf.ProtoMember(4, Name=@"magic_keep_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<magic_keep_info> magic_keep_list
		{
			get { return _magic_keep_list; }
		}
		/// <summary>
		/// Code that wants the card entries goes through skill_list.card_list and must check
		/// skill_list for null first.
		/// </summary>
		private magic_card_list _skill_list = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public magic_card_list skill_list
		{
			get { return _skill_list; }
			set { _skill_list = value; }
		}
		private string _user_name = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
		}
		private uint _league_id;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint league_id
		{
			get { return _league_id; }
			set { _league_id = value; }
		}
		private string _league_name = string.Empty;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_name
		{
			get { return _league_name; }
			set { _league_name = value; }
		}
		private int _cur_mana;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"cur_mana", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cur_mana
		{
			get { return _cur_mana; }
			set { _cur_mana = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// castle_id, the coordinates and notify_type are required; buff_info is optional and stays
	/// null unless field 5 arrives, so a notify carrying only coordinates and a type yields no
	/// buff.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_magic_event_notify")]
	public class s2c_castle_magic_event_notify : global::ProtoBuf.IExtensible
	{
		public s2c_castle_magic_event_notify() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _targert_x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targert_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targert_x
		{
			get { return _targert_x; }
			set { _targert_x = value; }
		}
		private int _targert_y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targert_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int targert_y
		{
			get { return _targert_y; }
			set { _targert_y = value; }
		}
		private int _notify_type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"notify_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int notify_type
		{
			get { return _notify_type; }
			set { _notify_type = value; }
		}
		private buff_info _buff_info = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buff_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public buff_info buff_info
		{
			get { return _buff_info; }
			set { _buff_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Same layout as c2s_magic_tower_skill_prepare_request: castle_id at tag 1 and an unpacked
	/// uint skill_list at tag 2, so the same bytes parse as either contract.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_magic_finish_prepare_notify")]
	public class s2c_castle_magic_finish_prepare_notify : global::ProtoBuf.IExtensible
	{
		public s2c_castle_magic_finish_prepare_notify() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private readonly global::System.Collections.Generic.List<uint> _skill_list = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(2, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> skill_list
		{
			get { return _skill_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// error_code is unsigned here, unlike the int error codes of most responses in this file, so
	/// it holds only 0 and up. skill_list at tag 3 is never null, and reading into an existing
	/// instance appends to it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_delete_card_from_ready_response")]
	public class s2c_delete_card_from_ready_response : global::ProtoBuf.IExtensible
	{
		public s2c_delete_card_from_ready_response() {}

		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private readonly global::System.Collections.Generic.List<uint> _skill_list = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> skill_list
		{
			get { return _skill_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// All four fields are required, so card_id, count, total_count and reverse are always present;
	/// with every value below 128 the message is eight bytes long.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_card_help_info_response")]
	public class s2c_get_card_help_info_response : global::ProtoBuf.IExtensible
	{
		public s2c_get_card_help_info_response() {}

		private uint _card_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint card_id
		{
			get { return _card_id; }
			set { _card_id = value; }
		}
		private int _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private int _total_count;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"total_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_count
		{
			get { return _total_count; }
			set { _total_count = value; }
		}
		private int _reverse;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reverse
		{
			get { return _reverse; }
			set { _reverse = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// card_group is a repeated ItemInfo at tag 2 that is never null. stars and time are always
	/// written, and reserve is left out when empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_card_stars_time_response")]
	public class s2c_get_card_stars_time_response : global::ProtoBuf.IExtensible
	{
		public s2c_get_card_stars_time_response() {}

		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private readonly global::System.Collections.Generic.List<ItemInfo> _card_group = new global::System.Collections.Generic.List<ItemInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"card_group", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> card_group
		{
			get { return _card_group; }
		}
		private int _stars;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int stars
		{
			get { return _stars; }
			set { _stars = value; }
		}
		private int _time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// castle_id, tar_castle_id and card_id are signed here, though CardReleaseData carries the
	/// same names as uint. Both encode to the same varint for 0 to 2147483647, so ids in that range
	/// read identically under either type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_if_card_can_used_response")]
	public class s2c_if_card_can_used_response : global::ProtoBuf.IExtensible
	{
		public s2c_if_card_can_used_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _tar_castle_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tar_castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tar_castle_id
		{
			get { return _tar_castle_id; }
			set { _tar_castle_id = value; }
		}
		private int _card_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int card_id
		{
			get { return _card_id; }
			set { _card_id = value; }
		}
		private int _state;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _reverse;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reverse
		{
			get { return _reverse; }
			set { _reverse = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Three required ints, each written even when 0, so the smallest encoding is six bytes: three
	/// one-byte keys and three one-byte values.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_level_upgarde_response")]
	public class s2c_magic_level_upgarde_response : global::ProtoBuf.IExtensible
	{
		public s2c_magic_level_upgarde_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _magic_level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_level
		{
			get { return _magic_level; }
			set { _magic_level = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Item_list is an optional ItemList that is null when field 4 is absent, so readers must check
	/// it for null; error_code, castle_id and skill_id are always present.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_skill_unlock_response")]
	public class s2c_magic_skill_unlock_response : global::ProtoBuf.IExtensible
	{
		public s2c_magic_skill_unlock_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _skill_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		private ItemList _Item_list = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ItemList Item_list
		{
			get { return _Item_list; }
			set { _Item_list = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Same as the unlock response with skill_level inserted at tag 4, which moves Item_list to tag
	/// 5. The two layouts cannot be swapped, because tag 4 is a varint in one and a sub-message in
	/// the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_skill_upgrade_response")]
	public class s2c_magic_skill_upgrade_response : global::ProtoBuf.IExtensible
	{
		public s2c_magic_skill_upgrade_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _skill_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		private int _skill_level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_level
		{
			get { return _skill_level; }
			set { _skill_level = value; }
		}
		private ItemList _Item_list = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ItemList Item_list
		{
			get { return _Item_list; }
			set { _Item_list = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// magic_strength_lv and magic_strength_exp come back as required signed ints at tags 3 and 4,
	/// and the optional Item_list at tag 5 is again null when absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_strength_devour_response")]
	public class s2c_magic_strength_devour_response : global::ProtoBuf.IExtensible
	{
		public s2c_magic_strength_devour_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _magic_strength_lv;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_strength_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_strength_lv
		{
			get { return _magic_strength_lv; }
			set { _magic_strength_lv = value; }
		}
		private int _magic_strength_exp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"magic_strength_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_strength_exp
		{
			get { return _magic_strength_exp; }
			set { _magic_strength_exp = value; }
		}
		private ItemList _Item_list = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ItemList Item_list
		{
			get { return _Item_list; }
			set { _Item_list = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// left_time at tag 4 is declared after the repeated skill_list; protobuf-net matches every
	/// field by its tag, so declaration order has no effect on decoding.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_tower_skill_prepare_response")]
	public class s2c_magic_tower_skill_prepare_response : global::ProtoBuf.IExtensible
	{
		public s2c_magic_tower_skill_prepare_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private readonly global::System.Collections.Generic.List<uint> _skill_list = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> skill_list
		{
			get { return _skill_list; }
		}
		private int _left_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// All four fields are required ints. skill_id is signed here while the release request sends
	/// it as uint, and ids up to 2147483647 encode the same under both.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_magic_tower_skill_release_response")]
	public class s2c_magic_tower_skill_release_response : global::ProtoBuf.IExtensible
	{
		public s2c_magic_tower_skill_release_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _skill_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		private int _left_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Five required ints, the repeated prepare_magic_list, the optional release_magic_list wrapper
	/// and the repeated buff_info_list. The two bare lists are never null, while release_magic_list
	/// is null unless field 7 arrived.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_self_magic_tower_info_response")]
	public class s2c_self_magic_tower_info_response : global::ProtoBuf.IExtensible
	{
		public s2c_self_magic_tower_info_response() {}

		private int _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _magic_level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"magic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_level
		{
			get { return _magic_level; }
			set { _magic_level = value; }
		}
		private int _magic_exp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"magic_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int magic_exp
		{
			get { return _magic_exp; }
			set { _magic_exp = value; }
		}
		private int _prepare_total_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"prepare_total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int prepare_total_time
		{
			get { return _prepare_total_time; }
			set { _prepare_total_time = value; }
		}
		private int _prepare_left_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"prepare_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int prepare_left_time
		{
			get { return _prepare_left_time; }
			set { _prepare_left_time = value; }
		}
		/// <summary>
		/// prepare_magic_list holds magic_card_info entries directly, while release_magic_list
		/// wraps the same entry type in a magic_card_list, so released cards are reached through
		/// release_magic_list.card_list after a null check.
		/// </summary>
		private readonly global::System.Collections.Generic.List<magic_card_info> _prepare_magic_list = new global::System.Collections.Generic.List<magic_card_info>();
		[global::ProtoBuf.ProtoMember(6, Name=@"prepare_magic_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<magic_card_info> prepare_magic_list
		{
			get { return _prepare_magic_list; }
		}
		private magic_card_list _release_magic_list = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"release_magic_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public magic_card_list release_magic_list
		{
			get { return _release_magic_list; }
			set { _release_magic_list = value; }
		}
		private readonly global::System.Collections.Generic.List<buff_info> _buff_info_list = new global::System.Collections.Generic.List<buff_info>();
		[global::ProtoBuf.ProtoMember(8, Name=@"buff_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buff_info> buff_info_list
		{
			get { return _buff_info_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Pairs a signed castle_id with an unsigned buff_id, written together with left_time and
	/// op_type, all four always present. buff_id has the same unsigned type as the buff_id in
	/// magic_keep_info.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_self_release_magic_info_response")]
	public class s2c_self_release_magic_info_response : global::ProtoBuf.IExtensible
	{
		public s2c_self_release_magic_info_response() {}

		private int _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private uint _buff_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint buff_id
		{
			get { return _buff_id; }
			set { _buff_id = value; }
		}
		private int _left_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private int _op_type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int op_type
		{
			get { return _op_type; }
			set { _op_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
