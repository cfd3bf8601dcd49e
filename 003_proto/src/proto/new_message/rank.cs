/*
 * Defines the protobuf-net message contracts for rankings: a client request carries only an
 * OrederType, and s2c_order_list_response answers with an error code, the echoed type, four
 * repeated row lists and the caller's own position and score. The self-rank pair works the same
 * way but returns only order_rank. OrderCityOrHeroData and OrderPlayerData are the row shapes held
 * in two of those lists, and PlayerFightInfo is a separate row with map coordinates. Only the
 * numeric field tags and enum values travel on the wire, so a property can be renamed freely, but
 * renumbering a tag or an enum value breaks every peer built from the old numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// Row for the city_hero_order_list of s2c_order_list_response; fields 1, 2 and 4 are optional
	/// strings and fields 3 and 5 are required ints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderCityOrHeroData")]
	public class OrderCityOrHeroData : global::ProtoBuf.IExtensible
	{
		public OrderCityOrHeroData() {}

		/// <summary>
		/// Starts as string.Empty rather than null, so a reader that gets no field 1 still sees an
		/// empty string.
		/// </summary>
		private string _name = string.Empty;
		/// <summary>
		/// Because the declared default is "", protobuf-net leaves an empty name off the wire
		/// entirely; a non-empty name is written under key byte 0x0A (field 1, length-delimited)
		/// followed by its UTF-8 length and bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _player_name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
		private int _player_icon;
		/// <summary>
		/// IsRequired = true makes protobuf-net write this field even when it is 0, so the two
		/// bytes 0x18 0x00 are always sent for an unset icon.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_icon
		{
			get { return _player_icon; }
			set { _player_icon = value; }
		}
		private string _league_tag = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_tag
		{
			get { return _league_tag; }
			set { _league_tag = value; }
		}
		private int _scores;
		/// <summary>
		/// Also always written; as a plain varint, a negative score is sign-extended to ten bytes,
		/// while 300 takes two bytes (0xAC 0x02).
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int scores
		{
			get { return _scores; }
			set { _scores = value; }
		}
		/// <summary>
		/// Returning null gives protobuf-net nowhere to store fields it does not recognise, so a
		/// tag added by a newer peer is dropped on read and is not written back if this object is
		/// re-serialized. Every class in this namespace does the same.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Row for player_order_list. Unlike OrderCityOrHeroData, it has no field for a city or hero
	/// name, adds league_name and roleid, and places player_icon under tag 2 instead of 3, so the
	/// two row types cannot be decoded as each other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderPlayerData")]
	public class OrderPlayerData : global::ProtoBuf.IExtensible
	{
		public OrderPlayerData() {}

		private string _player_name = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
		private int _player_icon;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_icon
		{
			get { return _player_icon; }
			set { _player_icon = value; }
		}
		private string _league_name = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_name
		{
			get { return _league_name; }
			set { _league_name = value; }
		}
		private string _league_tag = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_tag
		{
			get { return _league_tag; }
			set { _league_tag = value; }
		}
		private int _scores;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int scores
		{
			get { return _scores; }
			set { _scores = value; }
		}
		private int _roleid;
		/// <summary>
		/// roleid is an int here, while c2s_all_technologyinfo_request carries role_id as a ulong;
		/// the varint bytes match only while the value stays between 0 and int.MaxValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int roleid
		{
			get { return _roleid; }
			set { _roleid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Ranking kind; the client casts its Oreder_Type to this type, so the shared members carry the same numbers.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"OrederType", EnumPassthru = true)]
	public enum OrederType
	{
		/// <summary>
		/// These numbers are written as varints: 101 through 105 fit in the single byte 0x65
		/// through 0x69, so after key byte 0x08, order_type 101 is just 0x08 0x65.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_league_power", Value=101)]
		oreder_type_league_power = 101,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_league_level", Value=102)]
		oreder_type_league_level = 102,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_league_kill_enemy", Value=103)]
		oreder_type_league_kill_enemy = 103,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_global_league_end", Value=104)]
		oreder_type_global_league_end = 104,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_league_money", Value=105)]
		oreder_type_league_money = 105,

		/// <summary>
		/// The numbers jump from 105 to 150. From 150 on, each value needs two bytes: 150 is
		/// 0b10010110, which encodes as 0x96 (low seven bits plus the continuation bit) and then
		/// 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_player_power", Value=150)]
		oreder_type_player_power = 150,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_castle_level", Value=151)]
		oreder_type_castle_level = 151,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_hero_level", Value=152)]
		oreder_type_hero_level = 152,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_kill_enemy", Value=153)]
		oreder_type_kill_enemy = 153,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_kill_monster", Value=154)]
		oreder_type_kill_monster = 154,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_destroy_tribe", Value=155)]
		oreder_type_destroy_tribe = 155,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_destroy_castle", Value=156)]
		oreder_type_destroy_castle = 156,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_fight_win", Value=157)]
		oreder_type_fight_win = 157,

		[global::ProtoBuf.ProtoEnum(Name=@"oreder_type_fight_value_add", Value=158)]
		oreder_type_fight_value_add = 158,
	}

	/// <summary>
	/// Standalone player row with a map position (posx, posy) and kingdom_id; every int is
	/// required, so all four ints are written even when they are zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerFightInfo")]
	public class PlayerFightInfo : global::ProtoBuf.IExtensible
	{
		public PlayerFightInfo() {}

		private string _player_name = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
		private int _icon_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int icon_id
		{
			get { return _icon_id; }
			set { _icon_id = value; }
		}
		private string _league_tag = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_tag
		{
			get { return _league_tag; }
			set { _league_tag = value; }
		}
		private int _posx;
		/// <summary>
		/// Coordinates use plain varints, not ZigZag, so a negative posx or posy costs ten bytes on
		/// the wire while small positive values cost one or two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int posx
		{
			get { return _posx; }
			set { _posx = value; }
		}
		private int _posy;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int posy
		{
			get { return _posy; }
			set { _posy = value; }
		}
		private int _kingdom_id;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int kingdom_id
		{
			get { return _kingdom_id; }
			set { _kingdom_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Asks for a ranking list; order_type is its only field, so the whole message for type 153 is
	/// the two bytes 0x08 0x99 0x01 minus nothing else (key 0x08, then the varint 0x99 0x01).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_order_list_request")]
	public class c2s_order_list_request : global::ProtoBuf.IExtensible
	{
		public c2s_order_list_request() {}

		private OrederType _order_type;
		/// <summary>
		/// EnumPassthru on OrederType lets a number that has no member here still be read as a cast
		/// value instead of failing, so code switching on this field needs a default branch.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"order_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public OrederType order_type
		{
			get { return _order_type; }
			set { _order_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_self_order_rank_request")]
	public class c2s_self_order_rank_request : global::ProtoBuf.IExtensible
	{
		public c2s_self_order_rank_request() {}

		private OrederType _order_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"order_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public OrederType order_type
		{
			get { return _order_type; }
			set { _order_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply to c2s_order_list_request, with order_type echoed under tag 2. The four lists are
	/// independent repeated fields, and any of them may arrive empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_order_list_response")]
	public class s2c_order_list_response : global::ProtoBuf.IExtensible
	{
		public s2c_order_list_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private OrederType _order_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"order_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public OrederType order_type
		{
			get { return _order_type; }
			set { _order_type = value; }
		}
		/// <summary>
		/// The list is readonly and has only a getter: protobuf-net adds decoded rows to this
		/// existing instance, and senders fill it with Add. An empty list puts nothing on the wire,
		/// and each element is written as its own length-delimited field 3.
		/// </summary>
		private readonly global::System.Collections.Generic.List<OrderInfo> _order_list = new global::System.Collections.Generic.List<OrderInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OrderInfo> order_list
		{
			get { return _order_list; }
		}
		private readonly global::System.Collections.Generic.List<OrderPlayerData> _player_order_list = new global::System.Collections.Generic.List<OrderPlayerData>();
		[global::ProtoBuf.ProtoMember(4, Name=@"player_order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OrderPlayerData> player_order_list
		{
			get { return _player_order_list; }
		}
		private readonly global::System.Collections.Generic.List<OrderCityOrHeroData> _city_hero_order_list = new global::System.Collections.Generic.List<OrderCityOrHeroData>();
		[global::ProtoBuf.ProtoMember(5, Name=@"city_hero_order_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OrderCityOrHeroData> city_hero_order_list
		{
			get { return _city_hero_order_list; }
		}
		/// <summary>
		/// Holds OrderLeagueData rows under tag 6; the property name league_orede_list must be used
		/// exactly as spelled here.
		/// </summary>
		private readonly global::System.Collections.Generic.List<OrderLeagueData> _league_orede_list = new global::System.Collections.Generic.List<OrderLeagueData>();
		[global::ProtoBuf.ProtoMember(6, Name=@"league_orede_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<OrderLeagueData> league_orede_list
		{
			get { return _league_orede_list; }
		}
		private int _my_order;
		/// <summary>
		/// my_order and my_score are required, so both are always sent; a receiver cannot tell an
		/// unset 0 from a real 0 by presence alone.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"my_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int my_order
		{
			get { return _my_order; }
			set { _my_order = value; }
		}
		private int _my_score;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"my_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int my_score
		{
			get { return _my_score; }
			set { _my_score = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply to c2s_self_order_rank_request; it echoes order_type so the receiver can tell which of
	/// several outstanding rank queries this answers.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_self_order_rank_response")]
	public class s2c_self_order_rank_response : global::ProtoBuf.IExtensible
	{
		public s2c_self_order_rank_response() {}

		private OrederType _order_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"order_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public OrederType order_type
		{
			get { return _order_type; }
			set { _order_type = value; }
		}
		private int _order_rank;
		/// <summary>
		/// Written as a varint whether or not it is 0; a rank of 1 encodes as 0x10 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"order_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int order_rank
		{
			get { return _order_rank; }
			set { _order_rank = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
