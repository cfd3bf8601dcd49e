/*
 * Declares the castle-level protobuf-net message contracts: request types prefixed c2s_, reply and
 * notice types prefixed s2c_, and shared records that those replies nest or list, such as
 * castle_info, resource_info, progress_info, city_build_info and city_land_info. Every class is a
 * passive holder with a parameterless constructor, one private backing field per member, and a
 * ProtoMember number that alone identifies the field on the wire. Collections are get-only lists
 * created with the object, so reading appends into them. GetExtensionObject returns null
 * throughout, so fields with numbers these types do not declare are dropped when read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// Asks for castle data for one user_id. user_id is tag 1 and required, so it is written even
	/// when it is 0. reserve is tag 2 and optional. The Serializable attribute only matters to
	/// .NET's own serializers; protobuf-net works from the ProtoContract and ProtoMember
	/// attributes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castleinfo_request")]
	public class c2s_castleinfo_request : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net creates the object through this parameterless constructor before it reads
		/// any field. The field initialisers below therefore run first, and their values remain
		/// when a field is missing from the input.
		/// </summary>
		public c2s_castleinfo_request() {}

		private ulong _user_id;
        /// <summary>
        /// A ulong with TwosComplement is written as a plain base-128 varint. A user_id of 300 goes
        /// out as key byte 0x08 (field 1, wire type 0) followed by 0xAC 0x02; any value under 128
        /// needs a single byte after the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		/// <summary>
		/// Starts as the empty string, not null, so code that reads reserve after decoding a
		/// message without tag 2 still gets "".
		/// </summary>
		private string _reserve = string.Empty;
		/// <summary>
		/// DefaultValue("") matches the initializer, which tells the serializer to leave the field
		/// out while it equals "". A null value is also left out, so only a non-empty string costs
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
		/// <summary>
		/// Explicit IExtensible member, reachable only through the interface. It returns null
		/// whatever createIfMissing says, so protobuf-net has nowhere to keep fields with unknown
		/// numbers. Such fields are skipped on read and cannot be passed on if the object is
		/// serialized again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply with an error_id, a user_id, a city_id and a castle_info list. Tags 1 to 3 are
	/// required and always written. The list costs nothing when empty, and reserve at tag 5 is
	/// written only when non-empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castleinfo_response")]
	public class s2c_castleinfo_response : global::ProtoBuf.IExtensible
	{
		public s2c_castleinfo_response() {}

		private int _error_id;
		/// <summary>
		/// A signed int with TwosComplement: codes 0 to 127 take one byte after the key. A negative
		/// code is sign-extended to 64 bits and always takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private ulong _user_id;
        /// <summary>
        /// Tag 2 here, whereas the request carries user_id as tag 1. Tag numbers belong to each
        /// type separately, so the bytes of one message type cannot be read as the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private uint _city_id;
        /// <summary>
        /// Unsigned, so it can never be negative. Values up to 4,294,967,295 fit in at most five
        /// varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		/// <summary>
		/// Created with the object and never replaced, since there is no setter. Senders call
		/// castle_info.Add, and the reader appends decoded entries into this same list. When
		/// nothing was sent the list is empty, not null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<proto.new_message.castle_info> _castle_info = new global::System.Collections.Generic.List<proto.new_message.castle_info>();
        /// <summary>
        /// No IsRequired on a list makes a repeated field. Each castle_info element is written as
        /// its own record: key byte 0x22 (field 4, wire type 2), then its byte length, then its
        /// fields. Element order on the wire is list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<proto.new_message.castle_info> castle_info
		{
			get { return _castle_info; }
		}
  
		private string _reserve = string.Empty;
        /// <summary>
        /// Tag 5 behaves like the request's reserve: it is omitted while empty or null and reads
        /// back as "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
		/// <summary>
		/// Returns null as in the request, so unknown fields in a castle list reply are discarded
		/// along with the rest.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries a single required city_id at tag 1. An instance that is never assigned still sends
	/// city_id 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castle_resoure_request")]
	public class c2s_castle_resoure_request : global::ProtoBuf.IExtensible
	{
		public c2s_castle_resoure_request() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Resource snapshot for one city_id. It holds six resource_info records (food, sliver, wood,
	/// stone, iron, population), one magic_resource_info, a 64-bit expendFood, five int mill_
	/// counts, and reserve. The nested records are declared required but have no initializer, so a
	/// new instance holds null in each until a sender assigns it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_resourece_response")]
	public class s2c_castle_resourece_response : global::ProtoBuf.IExtensible
	{
		public s2c_castle_resourece_response() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		/// <summary>
		/// Has no initializer, unlike the reserve strings. food is null on a new object, and code
		/// that builds this reply has to assign a resource_info before setting values on it.
		/// </summary>
		private proto.new_message.resource_info _food;
        /// <summary>
        /// Nested message at tag 2, written length-prefixed: key byte 0x12, then the size of the
        /// encoded resource_info, then that record's own fields, numbered from 1 again inside it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"food", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.resource_info food
		{
			get { return _food; }
			set { _food = value; }
		}
		private proto.new_message.resource_info _sliver;
        /// <summary>
        /// Tag 3, key byte 0x1A. The mill_ member with the same suffix is mill_sliver at tag 14,
        /// the last of the mill_ block, not the tag next to this one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sliver", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.resource_info sliver
		{
			get { return _sliver; }
			set { _sliver = value; }
		}
		private proto.new_message.resource_info _wood;
        /// <summary>
        /// Tags 4, 5 and 6 (wood, stone, iron) use key bytes 0x22, 0x2A and 0x32. Each property
        /// holds a reference, so assigning one resource_info object to two of them sends the same
        /// values twice, and a later change to that object shows in both.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"wood", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.resource_info wood
		{
			get { return _wood; }
			set { _wood = value; }
		}
		private proto.new_message.resource_info _stone;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"stone", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.resource_info stone
		{
			get { return _stone; }
			set { _stone = value; }
		}
		private proto.new_message.resource_info _iron;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"iron", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.resource_info iron
		{
			get { return _iron; }
			set { _iron = value; }
		}
		/// <summary>
		/// The only record here typed magic_resource_info instead of resource_info, so it cannot be
		/// assigned from, or copied into, the other six nested properties without conversion.
		/// </summary>
		private proto.new_message.magic_resource_info _magic;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"magic", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.magic_resource_info magic
		{
			get { return _magic; }
			set { _magic = value; }
		}
		/// <summary>
		/// Uses the resource_info shape, so population travels in the same four int fields,
		/// res_current_value to res_store_protect, as food or wood.
		/// </summary>
		private proto.new_message.resource_info _population;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"population", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.resource_info population
		{
			get { return _population; }
			set { _population = value; }
		}
		private long _expendFood;
        /// <summary>
        /// The only 64-bit member of this reply. A value such as 3,000,000,000, above int.MaxValue
        /// (2,147,483,647), fits here and takes five varint bytes; a negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"expendFood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long expendFood
		{
			get { return _expendFood; }
			set { _expendFood = value; }
		}
		private int _mill_food;
        /// <summary>
        /// Tags 10 to 14 hold the mill_ counts in the order food, wood, stone, iron, sliver. This
        /// is not the order of the resource_info records at tags 2 to 6 (food, sliver, wood, stone,
        /// iron), so pair them by name, not by position.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"mill_food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mill_food
		{
			get { return _mill_food; }
			set { _mill_food = value; }
		}
		private int _mill_wood;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"mill_wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mill_wood
		{
			get { return _mill_wood; }
			set { _mill_wood = value; }
		}
		private int _mill_stone;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"mill_stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mill_stone
		{
			get { return _mill_stone; }
			set { _mill_stone = value; }
		}
		private int _mill_iron;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"mill_iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mill_iron
		{
			get { return _mill_iron; }
			set { _mill_iron = value; }
		}
		private int _mill_sliver;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"mill_sliver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mill_sliver
		{
			get { return _mill_sliver; }
			set { _mill_sliver = value; }
		}
		private string _reserve = string.Empty;
		/// <summary>
		/// Tag 15 is the highest number whose key fits in one byte: (15 &lt;&lt; 3) | 2 = 122. Any
		/// member added after this one would need a two-byte key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reserve
		{
			get { return _reserve; }
			set { _reserve = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Record with a uint ID and kingid, signed xID and yID, an optional cName and a required
	/// cType. cType is declared as int, not as the C_Type enum that follows, so no enum conversion
	/// happens on read or write.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"C_Info")]
	public class C_Info : global::ProtoBuf.IExtensible
	{
		public C_Info() {}

		private uint _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private uint _kingid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"kingid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint kingid
		{
			get { return _kingid; }
			set { _kingid = value; }
		}
		private int _xID;
		/// <summary>
		/// Signed coordinate: 0 to 127 costs one byte after the key, but a negative value costs ten
		/// bytes because TwosComplement sign-extends it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"xID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int xID
		{
			get { return _xID; }
			set { _xID = value; }
		}
		private int _yID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"yID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int yID
		{
			get { return _yID; }
			set { _yID = value; }
		}
		private string _cName = string.Empty;
		/// <summary>
		/// Optional member placed between required ones. When the message is written, its tag
		/// number, not its declaration order, fixes where it sits, and it is skipped entirely while
		/// equal to "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string cName
		{
			get { return _cName; }
			set { _cName = value; }
		}
		private int _cType;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"cType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cType
		{
			get { return _cType; }
			set { _cType = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Declares no members. With EnumPassthru, protobuf-net passes any integer read for this type
	/// straight through instead of rejecting values it does not list, which is the only way a
	/// member-less enum can carry a value.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"C_Type", EnumPassthru = true)]
	public enum C_Type
	{
	}

	/// <summary>
	/// Five required fields: a uint itemid and the ints times, itemcount, total_time and left_time.
	/// Nothing in the class ties left_time to total_time, so a left_time larger than total_time is
	/// stored and sent as is.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DragonBoxInfo")]
	public class DragonBoxInfo : global::ProtoBuf.IExtensible
	{
		public DragonBoxInfo() {}

		private uint _itemid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private int _times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}
		private int _itemcount;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemcount
		{
			get { return _itemcount; }
			set { _itemcount = value; }
		}
		private int _total_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		private int _left_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Holding record: signed hold_kingdom and player_id, an optional player_name, a uint
	/// league_id, an optional league_tag and an int end_time. player_id is 32-bit signed here, so
	/// only ids up to 2,147,483,647 fit, unlike the ulong user ids in other messages.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HoldInfo")]
	public class HoldInfo : global::ProtoBuf.IExtensible
	{
		public HoldInfo() {}

		private int _hold_kingdom;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hold_kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hold_kingdom
		{
			get { return _hold_kingdom; }
			set { _hold_kingdom = value; }
		}
		private int _player_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}
		private string _player_name = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
		private uint _league_id;
		/// <summary>
		/// Required, so a league_id of 0 is still written and reads back as 0, not as missing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint league_id
		{
			get { return _league_id; }
			set { _league_id = value; }
		}
		private string _league_tag = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_tag
		{
			get { return _league_tag; }
			set { _league_tag = value; }
		}
		private int _end_time;
		/// <summary>
		/// A plain int whose unit or epoch this class does not define. Values above 2,147,483,647
		/// do not fit.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Three signed ints: kingdom and the gird_x, gird_y pair. As with the x/y pairs in C_Info and
	/// castle_info, the positions are plain integers with no range check in the type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LocalInfo")]
	public class LocalInfo : global::ProtoBuf.IExtensible
	{
		public LocalInfo() {}

		private int _kingdom;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int kingdom
		{
			get { return _kingdom; }
			set { _kingdom = value; }
		}
		private int _gird_x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gird_x
		{
			get { return _gird_x; }
			set { _gird_x = value; }
		}
		private int _gird_y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gird_y
		{
			get { return _gird_y; }
			set { _gird_y = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// No members and EnumPassthru, like C_Type, so any numeric value is accepted and kept
	/// unchanged.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ResType", EnumPassthru = true)]
	public enum ResType
	{
	}

	/// <summary>
	/// Holds an optional baesInfo of type ResourceInfo, plus required ints totoal, speed and
	/// left_time. ResourceInfo is a different type from the lower-case resource_info in this file,
	/// because C# type names are case-sensitive.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResourceInfoDetail")]
	public class ResourceInfoDetail : global::ProtoBuf.IExtensible
	{
		public ResourceInfoDetail() {}

		/// <summary>
		/// Defaults to null and is written only when set. After reading a message without tag 1 it
		/// stays null, so code that dereferences baesInfo needs a null check.
		/// </summary>
		private ResourceInfo _baesInfo = null;
		/// <summary>
		/// DefaultValue(null) matches the null initializer, the same pairing the string members use
		/// with "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baesInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ResourceInfo baesInfo
		{
			get { return _baesInfo; }
			set { _baesInfo = value; }
		}
		private int _totoal;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"totoal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int totoal
		{
			get { return _totoal; }
			set { _totoal = value; }
		}
		private int _speed;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int speed
		{
			get { return _speed; }
			set { _speed = value; }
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
	/// Empty passthru enum: any integer cast to building_state keeps its number through
	/// serialization.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"building_state", EnumPassthru = true)]
	public enum building_state
	{
	}

	/// <summary>
	/// Also declares no members, so casting an int to building_type and back returns the same
	/// number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"building_type", EnumPassthru = true)]
	public enum building_type
	{
	}

	/// <summary>
	/// Sends a city_id and a reserveservice_list of army_num_info entries. city_id is a signed int
	/// here, while most requests in this file use uint, so a value above 2,147,483,647 cannot be
	/// carried in this message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_callup_request")]
	public class c2s_callup_request : global::ProtoBuf.IExtensible
	{
		public c2s_callup_request() {}

		private int _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		/// <summary>
		/// The only collection in a request in this file. An empty list adds no bytes, and the
		/// message then carries just the city_id.
		/// </summary>
		private readonly global::System.Collections.Generic.List<army_num_info> _reserveservice_list = new global::System.Collections.Generic.List<army_num_info>();
		[global::ProtoBuf.ProtoMember(2, Name=@"reserveservice_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<army_num_info> reserveservice_list
		{
			get { return _reserveservice_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Two required fields, a uint castle_id and an int race_config_id. Both are written even when
	/// 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castle_change_race_request")]
	public class c2s_castle_change_race_request : global::ProtoBuf.IExtensible
	{
		public c2s_castle_change_race_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _race_config_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"race_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int race_config_id
		{
			get { return _race_config_id; }
			set { _race_config_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries one required uint city_id at tag 1, with the same layout as the other single-city
	/// requests here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castle_rebuild_request")]
	public class c2s_castle_rebuild_request : global::ProtoBuf.IExtensible
	{
		public c2s_castle_rebuild_request() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Required uint city_id and int race. race is written even when 0, so the reader cannot tell
	/// an explicit 0 from one that was never set.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castle_upgrage_request")]
	public class c2s_castle_upgrage_request : global::ProtoBuf.IExtensible
	{
		public c2s_castle_upgrage_request() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _race;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"race", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int race
		{
			get { return _race; }
			set { _race = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries one required uint city_id, like c2s_castle_rebuild_request. For the same value the
	/// two produce identical bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_check_move_city_request")]
	public class c2s_check_move_city_request : global::ProtoBuf.IExtensible
	{
		public c2s_check_move_city_request() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Creation request with race_config_id, a target grid x/y pair and an optional castle_name.
	/// Here x is tag 2 and y is tag 3, the reverse of castle_info, where grid_y comes first.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_create_castle_request")]
	public class c2s_create_castle_request : global::ProtoBuf.IExtensible
	{
		public c2s_create_castle_request() {}

		private int _race_config_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"race_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int race_config_id
		{
			get { return _race_config_id; }
			set { _race_config_id = value; }
		}
		private int _target_grid_x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_grid_x
		{
			get { return _target_grid_x; }
			set { _target_grid_x = value; }
		}
		private int _target_grid_y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_grid_y
		{
			get { return _target_grid_y; }
			set { _target_grid_y = value; }
		}
		private string _castle_name = string.Empty;
		/// <summary>
		/// Omitted while empty, and the reader then sees "" from the initializer, so an empty name
		/// and a missing name look the same on arrival.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"castle_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string castle_name
		{
			get { return _castle_name; }
			set { _castle_name = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries one required ulong user_id at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_ReserveService_request")]
	public class c2s_get_ReserveService_request : global::ProtoBuf.IExtensible
	{
		public c2s_get_ReserveService_request() {}

		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Declares no fields, so an instance serializes to zero bytes. Anything that tells this
	/// message apart from others has to travel outside its body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_outside_resource_request")]
	public class c2s_outside_resource_request : global::ProtoBuf.IExtensible
	{
		public c2s_outside_resource_request() {}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Five required fields: two ulong role ids, and uint target_city_id, resource_type and
	/// resource_option_city_id. The reply repeats target_role_id and target_city_id, but types
	/// target_city_id as int.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_resource_trade_pre_request")]
	public class c2s_resource_trade_pre_request : global::ProtoBuf.IExtensible
	{
		public c2s_resource_trade_pre_request() {}

		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		private ulong _target_role_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong target_role_id
		{
			get { return _target_role_id; }
			set { _target_role_id = value; }
		}
		private uint _target_city_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint target_city_id
		{
			get { return _target_city_id; }
			set { _target_city_id = value; }
		}
		private uint _resource_type;
		/// <summary>
		/// A raw uint rather than the ResType enum, so any number the caller sets is sent
		/// unchanged.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"resource_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint resource_type
		{
			get { return _resource_type; }
			set { _resource_type = value; }
		}
		private uint _resource_option_city_id;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"resource_option_city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint resource_option_city_id
		{
			get { return _resource_option_city_id; }
			set { _resource_option_city_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Identifies one queue entry by city_id, operate_type and progress_id. The reply repeats these
	/// three at tags 1 to 3, with city_id as int instead of uint.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_single_time_queue_request")]
	public class c2s_single_time_queue_request : global::ProtoBuf.IExtensible
	{
		public c2s_single_time_queue_request() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _operate_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int operate_type
		{
			get { return _operate_type; }
			set { _operate_type = value; }
		}
		private int _progress_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"progress_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int progress_id
		{
			get { return _progress_id; }
			set { _progress_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries one required uint city_id. A reply holds either an error_code alone or that plus a
	/// castle_info.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_switch_castle_request")]
	public class c2s_switch_castle_request : global::ProtoBuf.IExtensible
	{
		public c2s_switch_castle_request() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries one uint city_id. s2c_time_queue_response lists progress_info entries for a city_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_time_queue_request")]
	public class c2s_time_queue_request : global::ProtoBuf.IExtensible
	{
		public c2s_time_queue_request() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Four required fields, op_type, city_id, op_id and param2, with the same tags and types as
	/// c2s_get_actualNeed_timegold_request. For equal values the two messages encode to identical
	/// bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_use_timegold_request")]
	public class c2s_use_timegold_request : global::ProtoBuf.IExtensible
	{
		public c2s_use_timegold_request() {}

		private int _op_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int op_type
		{
			get { return _op_type; }
			set { _op_type = value; }
		}
		private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _op_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"op_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int op_id
		{
			get { return _op_id; }
			set { _op_id = value; }
		}
		private int _param2;
		/// <summary>
		/// An int whose meaning this class does not fix. Being required, it is written even when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int param2
		{
			get { return _param2; }
			set { _param2 = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Per-castle record with sixteen members, nested in several replies. grid_y is tag 3 and
	/// grid_x is tag 4, the reverse of the x-before-y order in c2s_create_castle_request, so
	/// copying members by tag number instead of name would swap the axes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"castle_info")]
	public class castle_info : global::ProtoBuf.IExtensible
	{
		public castle_info() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _iconId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int iconId
		{
			get { return _iconId; }
			set { _iconId = value; }
		}
		private int _grid_y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int grid_y
		{
			get { return _grid_y; }
			set { _grid_y = value; }
		}
		private int _grid_x;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int grid_x
		{
			get { return _grid_x; }
			set { _grid_x = value; }
		}
		private string _city_name = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"city_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string city_name
		{
			get { return _city_name; }
			set { _city_name = value; }
		}
		private int _state;
		/// <summary>
		/// A plain int, not the castle_state enum declared below, so any number passes without
		/// conversion.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _race;
		/// <summary>
		/// Also an int, not castle_race, so values are not checked against that enum.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"race", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int race
		{
			get { return _race; }
			set { _race = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _marching_maxcount;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"marching_maxcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int marching_maxcount
		{
			get { return _marching_maxcount; }
			set { _marching_maxcount = value; }
		}
		private uint _kingdom;
		/// <summary>
		/// A uint kingdom, whereas LocalInfo and HoldInfo type theirs as int. Converting between
		/// them needs a cast, and in unchecked code an int of -1 becomes 4,294,967,295.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint kingdom
		{
			get { return _kingdom; }
			set { _kingdom = value; }
		}
		private int _marching_maxrow;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"marching_maxrow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int marching_maxrow
		{
			get { return _marching_maxrow; }
			set { _marching_maxrow = value; }
		}
		private int _change_race_lefttime;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"change_race_lefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int change_race_lefttime
		{
			get { return _change_race_lefttime; }
			set { _change_race_lefttime = value; }
		}
		private int _army_maxnum;
		/// <summary>
		/// army_maxnum, trap_maxnum and hurt_maxnum are independent required ints. The class keeps
		/// no relation between them or with any count elsewhere.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"army_maxnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int army_maxnum
		{
			get { return _army_maxnum; }
			set { _army_maxnum = value; }
		}
		private int _trap_maxnum;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"trap_maxnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int trap_maxnum
		{
			get { return _trap_maxnum; }
			set { _trap_maxnum = value; }
		}
		private int _hurt_maxnum;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"hurt_maxnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hurt_maxnum
		{
			get { return _hurt_maxnum; }
			set { _hurt_maxnum = value; }
		}
		private string _reserve = string.Empty;
		/// <summary>
		/// Tag 16 is the first whose key needs two bytes: (16 &lt;&lt; 3) | 2 = 130, sent as 0x82
		/// 0x01. This optional reserve therefore costs one more key byte than the fields before it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Empty passthru enum. castle_info.race is an int, so this enum only comes into play where
	/// code casts to it.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"castle_race", EnumPassthru = true)]
	public enum castle_race
	{
	}

	/// <summary>
	/// Empty passthru enum; castle_info.state is likewise an int, so no conversion through it
	/// happens during serialization.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"castle_state", EnumPassthru = true)]
	public enum castle_state
	{
	}

	/// <summary>
	/// Building slot record with five required uints (tile_id, build_id, build_state, left_time,
	/// total_time) and an optional reserve. Because they are unsigned, the times cannot go
	/// negative, and subtracting them in unchecked code wraps: 100u - 150u gives 4,294,967,246.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"city_build_info")]
	public class city_build_info : global::ProtoBuf.IExtensible
	{
		public city_build_info() {}

		private uint _tile_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tile_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tile_id
		{
			get { return _tile_id; }
			set { _tile_id = value; }
		}
		private uint _build_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint build_id
		{
			get { return _build_id; }
			set { _build_id = value; }
		}
		private uint _build_state;
		/// <summary>
		/// A uint, not the building_state enum, so any unsigned number is carried as is.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"build_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint build_state
		{
			get { return _build_state; }
			set { _build_state = value; }
		}
		private uint _left_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private uint _total_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Tile record like city_build_info without build_id: uint tile_id, tile_state, left_time and
	/// total_time, plus reserve. s2c_tile_build_response lists these, and s2c_unlock_tile_response
	/// nests one.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"city_land_info")]
	public class city_land_info : global::ProtoBuf.IExtensible
	{
		public city_land_info() {}

		private uint _tile_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tile_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tile_id
		{
			get { return _tile_id; }
			set { _tile_id = value; }
		}
		private uint _tile_state;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tile_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tile_state
		{
			get { return _tile_state; }
			set { _tile_state = value; }
		}
		private uint _left_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private uint _total_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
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
	/// Queue entry with config_id, pos_index, operate_type, left_time, total_time and ishelped, all
	/// signed ints, plus reserve. ishelped is an int, not a bool, so any integer can arrive there.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"progress_info")]
	public class progress_info : global::ProtoBuf.IExtensible
	{
		public progress_info() {}

		private int _config_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int config_id
		{
			get { return _config_id; }
			set { _config_id = value; }
		}
		private int _pos_index;
		/// <summary>
		/// A signed position, the same type as pos_index in most of the building messages.
		/// c2s_create_levelup_building_request uses uint instead.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos_index
		{
			get { return _pos_index; }
			set { _pos_index = value; }
		}
		private int _operate_type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int operate_type
		{
			get { return _operate_type; }
			set { _operate_type = value; }
		}
		private int _left_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private int _total_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		private int _ishelped;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ishelped", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ishelped
		{
			get { return _ishelped; }
			set { _ishelped = value; }
		}
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Four required ints, res_current_value, res_hour_output, res_store_max and res_store_protect,
	/// plus reserve. The class keeps no relation between them, so res_current_value above
	/// res_store_max can be represented and sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"resource_info")]
	public class resource_info : global::ProtoBuf.IExtensible
	{
		public resource_info() {}

		private int _res_current_value;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res_current_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res_current_value
		{
			get { return _res_current_value; }
			set { _res_current_value = value; }
		}
		private int _res_hour_output;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"res_hour_output", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res_hour_output
		{
			get { return _res_hour_output; }
			set { _res_hour_output = value; }
		}
		private int _res_store_max;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"res_store_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res_store_max
		{
			get { return _res_store_max; }
			set { _res_store_max = value; }
		}
		private int _res_store_protect;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"res_store_protect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res_store_protect
		{
			get { return _res_store_protect; }
			set { _res_store_protect = value; }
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
	/// Pairs a signed city_id with a maxvalue. s2c_get_ReserveService_response carries a list of
	/// these, one record per element.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rsincity_callupmaxvalue")]
	public class rsincity_callupmaxvalue : global::ProtoBuf.IExtensible
	{
		public rsincity_callupmaxvalue() {}

		private int _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _maxvalue;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxvalue
		{
			get { return _maxvalue; }
			set { _maxvalue = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply with error_id as uint (unlike the int error ids of most other replies here), a signed
	/// city_id, uint left_time and total_time, and two army_num_info lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_callup_response")]
	public class s2c_callup_response : global::ProtoBuf.IExtensible
	{
		public s2c_callup_response() {}

		private uint _error_id;
		/// <summary>
		/// Unsigned, so every code lies in 0 to 4,294,967,295 and its varint never exceeds five
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private int _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private uint _left_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private uint _total_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		private readonly global::System.Collections.Generic.List<army_num_info> _reserveservice_list = new global::System.Collections.Generic.List<army_num_info>();
		/// <summary>
		/// reserveservice_list at tag 5 and calluping_group at tag 6 share one element type, so a
		/// reader tells their entries apart only by tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name=@"reserveservice_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<army_num_info> reserveservice_list
		{
			get { return _reserveservice_list; }
		}
		/// <summary>
		/// This calluping_group holds army_num_info, while the member of the same name in
		/// s2c_get_ReserveService_response holds AllCity_army_Info. Code that handles both cannot
		/// share one element type.
		/// </summary>
		private readonly global::System.Collections.Generic.List<army_num_info> _calluping_group = new global::System.Collections.Generic.List<army_num_info>();
		[global::ProtoBuf.ProtoMember(6, Name=@"calluping_group", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<army_num_info> calluping_group
		{
			get { return _calluping_group; }
		}
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Reply with error_code, the uint castle_id, an int race and an int left_time. The request's
	/// race_config_id has no counterpart field here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_change_race_response")]
	public class s2c_castle_change_race_response : global::ProtoBuf.IExtensible
	{
		public s2c_castle_change_race_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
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
		private int _race;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"race", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int race
		{
			get { return _race; }
			set { _race = value; }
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
	/// cover_time is tag 1 and error_code tag 2, the reverse of most replies here, where the error
	/// comes first. castle_info at tag 3 is optional.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_rebuild_reponse")]
	public class s2c_castle_rebuild_reponse : global::ProtoBuf.IExtensible
	{
		public s2c_castle_rebuild_reponse() {}

		private int _cover_time;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cover_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cover_time
		{
			get { return _cover_time; }
			set { _cover_time = value; }
		}
		private int _error_code;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private castle_info _castle_info = null;
		/// <summary>
		/// Optional nested castle_info. It is not written while null, and it stays null after
		/// reading a message without tag 3, so a reply with only cover_time and error_code leaves
		/// it unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public castle_info castle_info
		{
			get { return _castle_info; }
			set { _castle_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply with error_id, uint city_id, city_level and city_race. The request's race is an int at
	/// tag 2; here city_race is an int at tag 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_upgrage_response")]
	public class s2c_castle_upgrage_response : global::ProtoBuf.IExtensible
	{
		public s2c_castle_upgrage_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _city_level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"city_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int city_level
		{
			get { return _city_level; }
			set { _city_level = value; }
		}
		private int _city_race;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"city_race", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int city_race
		{
			get { return _city_race; }
			set { _city_race = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries only an error_id and a uint city_id, both required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_check_move_city_response")]
	public class s2c_check_move_city_response : global::ProtoBuf.IExtensible
	{
		public s2c_check_move_city_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply with a required error_code and an optional castle_info at tag 2, which stays null when
	/// not sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_create_castle_response")]
	public class s2c_create_castle_response : global::ProtoBuf.IExtensible
	{
		public s2c_create_castle_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private castle_info _castle_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public castle_info castle_info
		{
			get { return _castle_info; }
			set { _castle_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Three lists and no scalar fields, so a reply with all three empty serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_ReserveService_response")]
	public class s2c_get_ReserveService_response : global::ProtoBuf.IExtensible
	{
		public s2c_get_ReserveService_response() {}

		private readonly global::System.Collections.Generic.List<army_num_info> _reserveservice_list = new global::System.Collections.Generic.List<army_num_info>();
		[global::ProtoBuf.ProtoMember(1, Name=@"reserveservice_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<army_num_info> reserveservice_list
		{
			get { return _reserveservice_list; }
		}
		private readonly global::System.Collections.Generic.List<AllCity_army_Info> _calluping_group = new global::System.Collections.Generic.List<AllCity_army_Info>();
		[global::ProtoBuf.ProtoMember(2, Name=@"calluping_group", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AllCity_army_Info> calluping_group
		{
			get { return _calluping_group; }
		}
		private readonly global::System.Collections.Generic.List<rsincity_callupmaxvalue> _callupmaxvalue_group = new global::System.Collections.Generic.List<rsincity_callupmaxvalue>();
		/// <summary>
		/// Nothing enforces one entry per city_id, so duplicate city_ids are kept in the order they
		/// were received.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"callupmaxvalue_group", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<rsincity_callupmaxvalue> callupmaxvalue_group
		{
			get { return _callupmaxvalue_group; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply with error_code, uint city_id and build_id, and two attr_info lists, attr_single and
	/// attr_total. attr_info is declared with the player messages.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_city_build_attribute_response")]
	public class s2c_get_city_build_attribute_response : global::ProtoBuf.IExtensible
	{
		public s2c_get_city_build_attribute_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private uint _build_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint build_id
		{
			get { return _build_id; }
			set { _build_id = value; }
		}
		private readonly global::System.Collections.Generic.List<attr_info> _attr_single = new global::System.Collections.Generic.List<attr_info>();
		[global::ProtoBuf.ProtoMember(4, Name=@"attr_single", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<attr_info> attr_single
		{
			get { return _attr_single; }
		}
		private readonly global::System.Collections.Generic.List<attr_info> _attr_total = new global::System.Collections.Generic.List<attr_info>();
		[global::ProtoBuf.ProtoMember(5, Name=@"attr_total", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<attr_info> attr_total
		{
			get { return _attr_total; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Optional CastleInfo and LeagueCastleInfo records plus a required int castle_type. CastleInfo
	/// is a different type from castle_info, so a value of one cannot be assigned to the other.
	/// Either nested record may be absent, in which case it stays null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_move_in_castle_notify")]
	public class s2c_move_in_castle_notify : global::ProtoBuf.IExtensible
	{
		public s2c_move_in_castle_notify() {}

		private CastleInfo _castle_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CastleInfo castle_info
		{
			get { return _castle_info; }
			set { _castle_info = value; }
		}
		private LeagueCastleInfo _league_castle = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_castle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public LeagueCastleInfo league_castle
		{
			get { return _league_castle; }
			set { _league_castle = value; }
		}
		private int _castle_type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_type
		{
			get { return _castle_type; }
			set { _castle_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A signed castle_id, an optional MapPos pos and a castle_type. Unlike the move-in notice it
	/// carries no castle record, only the id and a position.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_move_out_castle_notify")]
	public class s2c_move_out_castle_notify : global::ProtoBuf.IExtensible
	{
		public s2c_move_out_castle_notify() {}

		private int _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private MapPos _pos = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MapPos pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		private int _castle_type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_type
		{
			get { return _castle_type; }
			set { _castle_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Same members, types and tags as s2c_move_in_castle_notify, so for identical values the two
	/// produce identical bytes. Only the type chosen by the reader tells them apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_move_self_castle_notify")]
	public class s2c_move_self_castle_notify : global::ProtoBuf.IExtensible
	{
		public s2c_move_self_castle_notify() {}

		private CastleInfo _castle_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CastleInfo castle_info
		{
			get { return _castle_info; }
			set { _castle_info = value; }
		}
		private LeagueCastleInfo _league_castle = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_castle", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public LeagueCastleInfo league_castle
		{
			get { return _league_castle; }
			set { _league_castle = value; }
		}
		private int _castle_type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int castle_type
		{
			get { return _castle_type; }
			set { _castle_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Eight required ints, out_food through out_spice, plus reserve. All eight are sent even when
	/// 0, so the smallest encoding is sixteen bytes: one key byte and one zero byte per field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_outside_resource_response")]
	public class s2c_outside_resource_response : global::ProtoBuf.IExtensible
	{
		public s2c_outside_resource_response() {}

		private int _out_food;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"out_food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int out_food
		{
			get { return _out_food; }
			set { _out_food = value; }
		}
		private int _out_wood;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"out_wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int out_wood
		{
			get { return _out_wood; }
			set { _out_wood = value; }
		}
		private int _out_stone;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"out_stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int out_stone
		{
			get { return _out_stone; }
			set { _out_stone = value; }
		}
		private int _out_iron;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"out_iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int out_iron
		{
			get { return _out_iron; }
			set { _out_iron = value; }
		}
		private int _out_silver;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"out_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int out_silver
		{
			get { return _out_silver; }
			set { _out_silver = value; }
		}
		private int _out_indenture;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"out_indenture", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int out_indenture
		{
			get { return _out_indenture; }
			set { _out_indenture = value; }
		}
		private int _out_manuscript;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"out_manuscript", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int out_manuscript
		{
			get { return _out_manuscript; }
			set { _out_manuscript = value; }
		}
		private int _out_spice;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"out_spice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int out_spice
		{
			get { return _out_spice; }
			set { _out_spice = value; }
		}
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Reply with error_code, city_cess, res_max, march_time, target_role_id, target_city_id,
	/// target_kingdom, a target grid x/y pair and march_type. target_city_id is int here but uint
	/// in the request, so a request value above 2,147,483,647 has no int form in this reply.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_resource_trade_pre_response")]
	public class s2c_resource_trade_pre_response : global::ProtoBuf.IExtensible
	{
		public s2c_resource_trade_pre_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _city_cess;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_cess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int city_cess
		{
			get { return _city_cess; }
			set { _city_cess = value; }
		}
		private int _res_max;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"res_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int res_max
		{
			get { return _res_max; }
			set { _res_max = value; }
		}
		private int _march_time;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"march_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int march_time
		{
			get { return _march_time; }
			set { _march_time = value; }
		}
		private ulong _target_role_id;
		/// <summary>
		/// A ulong, like target_role_id in the request, but at tag 5 here instead of tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"target_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong target_role_id
		{
			get { return _target_role_id; }
			set { _target_role_id = value; }
		}
		private int _target_city_id;
		/// <summary>
		/// Signed int, so a conversion from the request's uint needs a cast, and values above
		/// 2,147,483,647 turn negative in unchecked code.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"target_city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_city_id
		{
			get { return _target_city_id; }
			set { _target_city_id = value; }
		}
		private int _target_kingdom;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"target_kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_kingdom
		{
			get { return _target_kingdom; }
			set { _target_kingdom = value; }
		}
		private int _target_grid_x;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_grid_x
		{
			get { return _target_grid_x; }
			set { _target_grid_x = value; }
		}
		private int _target_grid_y;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_grid_y
		{
			get { return _target_grid_y; }
			set { _target_grid_y = value; }
		}
		private int _march_type;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int march_type
		{
			get { return _march_type; }
			set { _march_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Repeats city_id, operate_type and progress_id at tags 1 to 3 and adds left_time at tag 4.
	/// There is no error field in this reply.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_single_time_queue_response")]
	public class s2c_single_time_queue_response : global::ProtoBuf.IExtensible
	{
		public s2c_single_time_queue_response() {}

		private int _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _operate_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int operate_type
		{
			get { return _operate_type; }
			set { _operate_type = value; }
		}
		private int _progress_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"progress_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int progress_id
		{
			get { return _progress_id; }
			set { _progress_id = value; }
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
	/// Reply with a required error_code and an optional castle_info that stays null when omitted.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_switch_castle_response")]
	public class s2c_switch_castle_response : global::ProtoBuf.IExtensible
	{
		public s2c_switch_castle_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private castle_info _castle_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public castle_info castle_info
		{
			get { return _castle_info; }
			set { _castle_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply with a uint city_id and a progress_info list. An empty queue sends only the city_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_time_queue_response")]
	public class s2c_time_queue_response : global::ProtoBuf.IExtensible
	{
		public s2c_time_queue_response() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private readonly global::System.Collections.Generic.List<progress_info> _time_data_list = new global::System.Collections.Generic.List<progress_info>();
		[global::ProtoBuf.ProtoMember(2, Name=@"time_data_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<progress_info> time_data_list
		{
			get { return _time_data_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Puts error_id at tag 1, shifts the four request fields up one tag, then adds use_gold and
	/// left_gold. Because of the shift, a request's bytes decoded as this reply would put each
	/// value in the wrong member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_use_timegold_response")]
	public class s2c_use_timegold_response : global::ProtoBuf.IExtensible
	{
		public s2c_use_timegold_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private int _op_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int op_type
		{
			get { return _op_type; }
			set { _op_type = value; }
		}
		private uint _city_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _op_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"op_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int op_id
		{
			get { return _op_id; }
			set { _op_id = value; }
		}
		private int _param2;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int param2
		{
			get { return _param2; }
			set { _param2 = value; }
		}
		private int _use_gold;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"use_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int use_gold
		{
			get { return _use_gold; }
			set { _use_gold = value; }
		}
		private int _left_gold;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"left_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_gold
		{
			get { return _left_gold; }
			set { _left_gold = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
