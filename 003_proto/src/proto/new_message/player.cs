/*
 * Declares the account and player-level message contracts: version and login exchanges, game login
 * with a session key, role_info with its request and reply, attribute queries by numeric id, name
 * changes and name-repetition checks, buffs, logs, config, heartbeat and upload-log messages, and
 * search records. All follow the protobuf-net pattern of the castle messages. The enums with
 * ProtoContract use EnumPassthru, so unlisted numbers are accepted. character_attr has no
 * ProtoContract and takes its values from global::ATTR_MSG_TYPE.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// Carries user_id and an optional reserve, the same layout as c2s_castleinfo_request, so the
	/// two encode identically for equal values.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_playerinfo_request")]
	public class c2s_playerinfo_request : global::ProtoBuf.IExtensible
	{
		public c2s_playerinfo_request() {}

		private ulong _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Reply with error_id, a required role_info and the user_id. role_info has no initializer, so
	/// it is null until assigned.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_playerinfo_response")]
	public class s2c_playerinfo_response : global::ProtoBuf.IExtensible
	{
		public s2c_playerinfo_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private proto.new_message.role_info _role_info;
        /// <summary>
        /// Written as a nested record under key byte 0x12. role_info's own tags, 1 to 21, are
        /// counted inside that record.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"role_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.role_info role_info
		{
			get { return _role_info; }
			set { _role_info = value; }
		}
		private ulong _user_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

}

namespace proto.new_message
{
	/// <summary>
	/// Lists only Change_Name_Player_Sign = 1, so the default 0 of a new op_type field names no
	/// member. EnumPassthru still lets 0, or any other number, travel unchanged.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"Change_Name_Type", EnumPassthru = true)]
	public enum Change_Name_Type
	{
		/// <summary>
		/// The value an op_type field has to hold to name this member; it is sent as the single
		/// byte 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Change_Name_Player_Sign", Value=1)]
		Change_Name_Player_Sign = 1,
	}

	/// <summary>
	/// Log entry with an optional role_name at tag 1, followed by required config_id, config_num
	/// and log_time. The optional member comes first in tag order, which the encoding allows
	/// because only numbers matter.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LogInfo")]
	public class LogInfo : global::ProtoBuf.IExtensible
	{
		public LogInfo() {}

		private string _role_name = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		private int _config_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int config_id
		{
			get { return _config_id; }
			set { _config_id = value; }
		}
		private int _config_num;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"config_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int config_num
		{
			get { return _config_num; }
			set { _config_num = value; }
		}
		private int _log_time;
		/// <summary>
		/// A signed int whose unit or epoch this class does not define. Values above 2,147,483,647
		/// do not fit.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"log_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int log_time
		{
			get { return _log_time; }
			set { _log_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Empty passthru enum used for log_type in the log list request and reply. With TwosComplement
	/// each value travels as its integer, and a value with no member still round-trips.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"LogRecordType", EnumPassthru = true)]
	public enum LogRecordType
	{
	}

	/// <summary>
	/// Empty passthru enum: any integer cast to it is kept as is.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ProtoVersion", EnumPassthru = true)]
	public enum ProtoVersion
	{
	}

	/// <summary>
	/// Empty passthru enum, accepting any integer in the same way.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"RelationType", EnumPassthru = true)]
	public enum RelationType
	{
	}

	/// <summary>
	/// What a name check is for; the callers send 1 for a league name, 2 for a league tag, 3 for a city name.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"Repetition_Name_Type", EnumPassthru = true)]
	public enum Repetition_Name_Type
	{
		/// <summary>
		/// In c2s_repetition_name_request this is sent as key 0x08 followed by the single varint
		/// byte 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Repetition_Name_League_Name", Value=1)]
		Repetition_Name_League_Name = 1,

		[global::ProtoBuf.ProtoEnum(Name=@"Repetition_Name_League_Tag", Value=2)]
		Repetition_Name_League_Tag = 2,

		/// <summary>
		/// Each of the three values fits in one varint byte, so which one is chosen does not change
		/// the message size.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"Repetition_Name_City_Name", Value=3)]
		Repetition_Name_City_Name = 3,
	}

	/// <summary>
	/// Search result with signed player_id, player_icon, player_power and player_level, plus
	/// optional player_name, league_name and league_tag strings, which read back as "" when not
	/// sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchPlayerInfo")]
	public class SearchPlayerInfo : global::ProtoBuf.IExtensible
	{
		public SearchPlayerInfo() {}

		private int _player_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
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
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_icon
		{
			get { return _player_icon; }
			set { _player_icon = value; }
		}
		private int _player_power;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"player_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_power
		{
			get { return _player_power; }
			set { _player_power = value; }
		}
		private int _player_level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_level
		{
			get { return _player_level; }
			set { _player_level = value; }
		}
		private string _league_name = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_name
		{
			get { return _league_name; }
			set { _league_name = value; }
		}
		private string _league_tag = string.Empty;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_tag
		{
			get { return _league_tag; }
			set { _league_tag = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// One list of SearchPlayerInfo at tag 1; an empty result serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchPlayerList")]
	public class SearchPlayerList : global::ProtoBuf.IExtensible
	{
		public SearchPlayerList() {}

		/// <summary>
		/// List is written with its full global:: name because this file has no using for
		/// System.Collections.Generic.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SearchPlayerInfo> _player_info = new global::System.Collections.Generic.List<SearchPlayerInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SearchPlayerInfo> player_info
		{
			get { return _player_info; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Attribute slot: fieldType and three value members, all required ints, plus an optional
	/// stringvalue. int64value and floatvalue are declared int like int32value, so each holds a
	/// 32-bit signed integer on both sides.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"attr_info")]
	public class attr_info : global::ProtoBuf.IExtensible
	{
		public attr_info() {}

		private int _fieldType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fieldType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int fieldType
		{
			get { return _fieldType; }
			set { _fieldType = value; }
		}
		private int _int32value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"int32value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int int32value
		{
			get { return _int32value; }
			set { _int32value = value; }
		}
		private int _int64value;
		/// <summary>
		/// Encoded exactly like int32value: a signed varint that takes ten bytes when negative.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"int64value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int int64value
		{
			get { return _int64value; }
			set { _int64value = value; }
		}
		private int _floatvalue;
		/// <summary>
		/// Also an int, so a fractional number has to be turned into an integer by the sender
		/// before it fits here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"floatvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int floatvalue
		{
			get { return _floatvalue; }
			set { _floatvalue = value; }
		}
		private string _stringvalue = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stringvalue", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string stringvalue
		{
			get { return _stringvalue; }
			set { _stringvalue = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Buff record with buff_id, buff_from_id, total_time, left_time, an optional player_name,
	/// kingdom and a buff_from_x, buff_from_y pair, all signed ints apart from the name.
	/// s2c_self_buff_info_response lists these.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"buff_info")]
	public class buff_info : global::ProtoBuf.IExtensible
	{
		public buff_info() {}

		private int _buff_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buff_id
		{
			get { return _buff_id; }
			set { _buff_id = value; }
		}
		private int _buff_from_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_from_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buff_from_id
		{
			get { return _buff_from_id; }
			set { _buff_from_id = value; }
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
		private string _player_name = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
		private int _kingdom;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int kingdom
		{
			get { return _kingdom; }
			set { _kingdom = value; }
		}
		private int _buff_from_x;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"buff_from_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buff_from_x
		{
			get { return _buff_from_x; }
			set { _buff_from_x = value; }
		}
		private int _buff_from_y;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"buff_from_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buff_from_y
		{
			get { return _buff_from_y; }
			set { _buff_from_y = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries user_id as a signed int, while most requests here carry ulong user ids, so an id
	/// above 2,147,483,647 cannot be represented.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_ClientGameReady_request")]
	public class c2s_ClientGameReady_request : global::ProtoBuf.IExtensible
	{
		public c2s_ClientGameReady_request() {}

		private int _user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// One optional client_info string. While it is empty the message is zero bytes.
	/// s2c_Client_Active_Response carries only an int client_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Client_Active_Request")]
	public class c2s_Client_Active_Request : global::ProtoBuf.IExtensible
	{
		public c2s_Client_Active_Request() {}

		private string _client_info = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"client_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string client_info
		{
			get { return _client_info; }
			set { _client_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries version, client_info, type, name, password, platform and reserve. client_info,
	/// password and platform are ints here, while c2s_version_request has a string client_info and
	/// c2s_login_requestEx has string password and platform, so values cannot be copied between
	/// these messages without conversion.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Version_Login_Request")]
	public class c2s_Version_Login_Request : global::ProtoBuf.IExtensible
	{
		public c2s_Version_Login_Request() {}

		private uint _version;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint version
		{
			get { return _version; }
			set { _version = value; }
		}
		private int _client_info;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"client_info", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int client_info
		{
			get { return _client_info; }
			set { _client_info = value; }
		}
		private uint _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _password;
		/// <summary>
		/// Required int, so it is written even when 0, and a negative value takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int password
		{
			get { return _password; }
			set { _password = value; }
		}
		private int _platform;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int platform
		{
			get { return _platform; }
			set { _platform = value; }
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
	/// Attribute ids NetMgr.ReqHasGuide asks for at login (c2s_attr_request.Attr): the two guide
	/// attributes, whose reply NetUsefulTool's attribute switch handles under these ATTR_MSG_TYPE
	/// codes (the story-guide status that ends the loading, and the newbie-guide step).
	/// </summary>
	public enum character_attr
	{
		/// <summary>
		/// Each member takes the constant named on its line from global::ATTR_MSG_TYPE, so its
		/// number changes whenever that constant does. The global:: prefix resolves the name
		/// outside proto.new_message.
		/// </summary>
		ATTR_POPULATION_GROWTH_RANGE = global::ATTR_MSG_TYPE.ATTR_TYPE_PLAYER_STORY,
		/// <summary>
		/// Enum values need an explicit (int) cast before they can be added to
		/// c2s_attr_request.Attr, which is a List&lt;int&gt;.
		/// </summary>
		ATTR_WOOD_INC_SPEED = global::ATTR_MSG_TYPE.ATTR_TYPE_LESSON_STEP,
	}

	/// <summary>
	/// Carries user_id, city_id, a list of int attribute ids and hero_id. The ids are plain ints,
	/// so any number can be put in the list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_attr_request")]
	public class c2s_attr_request : global::ProtoBuf.IExtensible
	{
		public c2s_attr_request() {}

		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		/// <summary>
		/// A repeated int without IsPacked, so each id gets its own key. Ids 5 and 7 encode as 0x18
		/// 0x05 0x18 0x07, and a negative id costs ten bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _Attr = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"Attr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> Attr
		{
			get { return _Attr; }
		}
		/// <summary>
		/// Tag 4 comes after the list. It is written in tag order whatever order callers fill the
		/// members in.
		/// </summary>
		private uint _hero_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries user_id, castle_id, a Change_Name_Type op_type, an optional op_name and reserve. A
	/// fresh object has op_type 0, which names no member, and because the field is required that 0
	/// is sent unless it is set.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_change_name_request")]
	public class c2s_change_name_request : global::ProtoBuf.IExtensible
	{
		public c2s_change_name_request() {}

		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private Change_Name_Type _op_type;
		/// <summary>
		/// An enum with TwosComplement is sent as its underlying int, so Change_Name_Player_Sign
		/// goes out as 0x18 0x01.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Change_Name_Type op_type
		{
			get { return _op_type; }
			set { _op_type = value; }
		}
		private string _op_name = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"op_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string op_name
		{
			get { return _op_name; }
			set { _op_name = value; }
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
	/// One optional user_name. An empty name produces an empty message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_confirm_userName_request")]
	public class c2s_confirm_userName_request : global::ProtoBuf.IExtensible
	{
		public c2s_confirm_userName_request() {}

		private string _user_name = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// One required LogRecordType at tag 1, written as its integer even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_log_list_request")]
	public class c2s_log_list_request : global::ProtoBuf.IExtensible
	{
		public c2s_log_list_request() {}

		private LogRecordType _log_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"log_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public LogRecordType log_type
		{
			get { return _log_type; }
			set { _log_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries user_id, kingdom and optional session_key and name. kingdom and session_key have the
	/// same types as the kingdom and session_key members of s2c_Version_Login_Response.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_login_game_request")]
	public class c2s_login_game_request : global::ProtoBuf.IExtensible
	{
		public c2s_login_game_request() {}

		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private uint _kingdom;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint kingdom
		{
			get { return _kingdom; }
			set { _kingdom = value; }
		}
		private string _session_key = string.Empty;
		/// <summary>
		/// Omitted while empty, so an empty key and a missing key look the same to the reader.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"session_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string session_key
		{
			get { return _session_key; }
			set { _session_key = value; }
		}
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Required uint type and four optional strings, name, password, platform and reserve. Any left
	/// empty are not sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_login_requestEx")]
	public class c2s_login_requestEx : global::ProtoBuf.IExtensible
	{
		public c2s_login_requestEx() {}

		private uint _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _password = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string password
		{
			get { return _password; }
			set { _password = value; }
		}
		private string _platform = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string platform
		{
			get { return _platform; }
			set { _platform = value; }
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
	/// A required uint role_id followed by ten optional strings about the app and device. Each
	/// string is written only when non-empty, so a sender fills in just the ones it has.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_mobile_data_request")]
	public class c2s_mobile_data_request : global::ProtoBuf.IExtensible
	{
		public c2s_mobile_data_request() {}

		/// <summary>
		/// A uint here, while role_info.role_id is a ulong. Assigning between them needs an
		/// explicit cast, which drops the upper 32 bits.
		/// </summary>
		private uint _role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		private string _game_version = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"game_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string game_version
		{
			get { return _game_version; }
			set { _game_version = value; }
		}
		private string _pack_name = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pack_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string pack_name
		{
			get { return _pack_name; }
			set { _pack_name = value; }
		}
		private string _channel_id = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"channel_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string channel_id
		{
			get { return _channel_id; }
			set { _channel_id = value; }
		}
		private string _IDFA = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"IDFA", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string IDFA
		{
			get { return _IDFA; }
			set { _IDFA = value; }
		}
		private string _android_id = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"android_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string android_id
		{
			get { return _android_id; }
			set { _android_id = value; }
		}
		private string _google_aid = string.Empty;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"google_aid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string google_aid
		{
			get { return _google_aid; }
			set { _google_aid = value; }
		}
		private string _os_type = string.Empty;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"os_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string os_type
		{
			get { return _os_type; }
			set { _os_type = value; }
		}
		private string _os_version = string.Empty;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"os_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string os_version
		{
			get { return _os_version; }
			set { _os_version = value; }
		}
		private string _app_version = string.Empty;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"app_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string app_version
		{
			get { return _app_version; }
			set { _app_version = value; }
		}
		private string _device_model = string.Empty;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"device_model", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string device_model
		{
			get { return _device_model; }
			set { _device_model = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Required uint award_id and an optional info string that is omitted while empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_need_award_request")]
	public class c2s_need_award_request : global::ProtoBuf.IExtensible
	{
		public c2s_need_award_request() {}

		private uint _award_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"award_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint award_id
		{
			get { return _award_id; }
			set { _award_id = value; }
		}
		private string _info = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string info
		{
			get { return _info; }
			set { _info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Required uint op and ulong roleid. s2c_op_person_response types both as int.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_op_person_request")]
	public class c2s_op_person_request : global::ProtoBuf.IExtensible
	{
		public c2s_op_person_request() {}

		private uint _op;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint op
		{
			get { return _op; }
			set { _op = value; }
		}
		private ulong _roleid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong roleid
		{
			get { return _roleid; }
			set { _roleid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries one required ulong user_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_recreate_role_request")]
	public class c2s_recreate_role_request : global::ProtoBuf.IExtensible
	{
		public c2s_recreate_role_request() {}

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
	/// Carries name_type and an optional name. name_type starts at 0, which Repetition_Name_Type
	/// does not list, so it has to be set to 1, 2 or 3 to name a member; passthru still lets 0
	/// through.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_repetition_name_request")]
	public class c2s_repetition_name_request : global::ProtoBuf.IExtensible
	{
		public c2s_repetition_name_request() {}

		private Repetition_Name_Type _name_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Repetition_Name_Type name_type
		{
			get { return _name_type; }
			set { _name_type = value; }
		}
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Required uint castle_id and int buff_type. s2c_self_buff_info_response repeats both, with
	/// castle_id as int.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_self_buff_info_request")]
	public class c2s_self_buff_info_request : global::ProtoBuf.IExtensible
	{
		public c2s_self_buff_info_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _buff_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buff_type
		{
			get { return _buff_type; }
			set { _buff_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Two required uints, serverID and status, both written even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_server_status_notify")]
	public class c2s_server_status_notify : global::ProtoBuf.IExtensible
	{
		public c2s_server_status_notify() {}

		private uint _serverID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"serverID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint serverID
		{
			get { return _serverID; }
			set { _serverID = value; }
		}
		private uint _status;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint status
		{
			get { return _status; }
			set { _status = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Optional type (tag 1) and config (tag 2) strings. s2c_get_config_response numbers them the
	/// other way round, config 1 and type 2, so the bytes of one do not decode into the matching
	/// members of the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_config_request")]
	public class c2s_set_config_request : global::ProtoBuf.IExtensible
	{
		public c2s_set_config_request() {}

		private string _type = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string type
		{
			get { return _type; }
			set { _type = value; }
		}
		private string _config = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"config", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string config
		{
			get { return _config; }
			set { _config = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries a uint version and a string client_info. s2c_version_response holds a uint
	/// error_code and a string challenge.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_version_request")]
	public class c2s_version_request : global::ProtoBuf.IExtensible
	{
		public c2s_version_request() {}

		private uint _version;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint version
		{
			get { return _version; }
			set { _version = value; }
		}
		private string _client_info = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"client_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string client_info
		{
			get { return _client_info; }
			set { _client_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Player profile with 21 members: ids, names, kingdom data, headIcon, level, gold, vip values,
	/// power, league data, kill_num, interior, military, signature and reserve. Tags 16 to 21 need
	/// two-byte keys, because a one-byte key only holds field numbers up to 15.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"role_info")]
	public class role_info : global::ProtoBuf.IExtensible
	{
		public role_info() {}

		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		private string _role_name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}
		private uint _kingdom;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint kingdom
		{
			get { return _kingdom; }
			set { _kingdom = value; }
		}
		private string _kingdom_name = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"kingdom_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string kingdom_name
		{
			get { return _kingdom_name; }
			set { _kingdom_name = value; }
		}
		private int _headIcon;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int headIcon
		{
			get { return _headIcon; }
			set { _headIcon = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _gold;
		/// <summary>
		/// Signed, so a negative gold value can be represented; it costs ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private int _vip_level;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		private int _vip_exp;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vip_exp
		{
			get { return _vip_exp; }
			set { _vip_exp = value; }
		}
		private int _vip_time_remaining;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"vip_time_remaining", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vip_time_remaining
		{
			get { return _vip_time_remaining; }
			set { _vip_time_remaining = value; }
		}
		private int _player_power;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"player_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_power
		{
			get { return _player_power; }
			set { _player_power = value; }
		}
		private uint _kingdom_title;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"kingdom_title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint kingdom_title
		{
			get { return _kingdom_title; }
			set { _kingdom_title = value; }
		}
		private uint _league_id;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint league_id
		{
			get { return _league_id; }
			set { _league_id = value; }
		}
		private int _isleader;
		/// <summary>
		/// An int, not a bool, so any integer can arrive in isleader.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"isleader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int isleader
		{
			get { return _isleader; }
			set { _isleader = value; }
		}
		private int _league_rank;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"league_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int league_rank
		{
			get { return _league_rank; }
			set { _league_rank = value; }
		}
		private string _league_tag = string.Empty;
		/// <summary>
		/// Tag 16, key bytes 0x82 0x01. The optional league_tag is skipped while empty, so an unset
		/// tag costs nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string league_tag
		{
			get { return _league_tag; }
			set { _league_tag = value; }
		}
		private int _kill_num;
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int kill_num
		{
			get { return _kill_num; }
			set { _kill_num = value; }
		}
		private int _interior;
		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"interior", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int interior
		{
			get { return _interior; }
			set { _interior = value; }
		}
		private int _military;
		[global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"military", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int military
		{
			get { return _military; }
			set { _military = value; }
		}
		private string _signature = string.Empty;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string signature
		{
			get { return _signature; }
			set { _signature = value; }
		}
		private string _reserve = string.Empty;
		/// <summary>
		/// Tag 21: (21 &lt;&lt; 3) | 2 = 170, written as 0xAA 0x01 before the string length.
		/// </summary>
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// One required int client_id at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Client_Active_Response")]
	public class s2c_Client_Active_Response : global::ProtoBuf.IExtensible
	{
		public s2c_Client_Active_Response() {}

		private int _client_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int client_id
		{
			get { return _client_id; }
			set { _client_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries uint castle_id, int buff_type, uint buff_id and uint buff_state.
	/// s2c_self_buff_info_response types castle_id as int instead.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Self_City_Buff_Response")]
	public class s2c_Self_City_Buff_Response : global::ProtoBuf.IExtensible
	{
		public s2c_Self_City_Buff_Response() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private int _buff_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buff_type
		{
			get { return _buff_type; }
			set { _buff_type = value; }
		}
		private uint _buff_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint buff_id
		{
			get { return _buff_id; }
			set { _buff_id = value; }
		}
		private uint _buff_state;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"buff_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint buff_state
		{
			get { return _buff_state; }
			set { _buff_state = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries error_code, int challenge, ulong user_id, kingdom, optional session_key and
	/// sever_ip, uint sever_port, ulong reg_time and last_login_time, and reserve.
	/// s2c_login_responseEx has the same names without challenge, so from user_id onward its tags
	/// sit one lower, and it types error_code, user_id and sever_port as int.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Version_Login_Response")]
	public class s2c_Version_Login_Response : global::ProtoBuf.IExtensible
	{
		public s2c_Version_Login_Response() {}

		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _challenge;
		/// <summary>
		/// An int here, but an optional string in s2c_version_response, so code handling both
		/// cannot share a type for challenge.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"challenge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int challenge
		{
			get { return _challenge; }
			set { _challenge = value; }
		}
		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private uint _kingdom;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint kingdom
		{
			get { return _kingdom; }
			set { _kingdom = value; }
		}
		private string _session_key = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"session_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string session_key
		{
			get { return _session_key; }
			set { _session_key = value; }
		}
		private string _sever_ip = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sever_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sever_ip
		{
			get { return _sever_ip; }
			set { _sever_ip = value; }
		}
		private uint _sever_port;
		/// <summary>
		/// Unsigned, so any port number up to 65,535 takes at most three varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"sever_port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sever_port
		{
			get { return _sever_port; }
			set { _sever_port = value; }
		}
		private ulong _reg_time;
		/// <summary>
		/// A ulong whose unit or epoch this class does not define; it takes up to ten varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"reg_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong reg_time
		{
			get { return _reg_time; }
			set { _reg_time = value; }
		}
		private ulong _last_login_time;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong last_login_time
		{
			get { return _last_login_time; }
			set { _last_login_time = value; }
		}
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Carries user_id, city_id, an attr list and hero_id, using the same tag numbers as
	/// c2s_attr_request, except that tag 3 holds attr_info records instead of bare ints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_attr_response_ntf")]
	public class s2c_attr_response_ntf : global::ProtoBuf.IExtensible
	{
		public s2c_attr_response_ntf() {}

		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private readonly global::System.Collections.Generic.List<attr_info> _attr = new global::System.Collections.Generic.List<attr_info>();
		/// <summary>
		/// Nested records use wire type 2 with key 0x1A, whereas the request's ints at tag 3 use
		/// key 0x18. The two tag-3 fields therefore cannot be read as each other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<attr_info> attr
		{
			get { return _attr; }
		}
		private uint _hero_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Puts error_code at tag 1, then the request's user_id, castle_id, op_type, op_name and
	/// reserve, each shifted up one tag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_name_response")]
	public class s2c_change_name_response : global::ProtoBuf.IExtensible
	{
		public s2c_change_name_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private Change_Name_Type _op_type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Change_Name_Type op_type
		{
			get { return _op_type; }
			set { _op_type = value; }
		}
		private string _op_name = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"op_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string op_name
		{
			get { return _op_name; }
			set { _op_name = value; }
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
	/// Carries a uint confirm_id, an optional user_name and a ulong recieve_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_confirm_userName_response")]
	public class s2c_confirm_userName_response : global::ProtoBuf.IExtensible
	{
		public s2c_confirm_userName_response() {}

		private uint _confirm_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"confirm_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint confirm_id
		{
			get { return _confirm_id; }
			set { _confirm_id = value; }
		}
		private string _user_name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string user_name
		{
			get { return _user_name; }
			set { _user_name = value; }
		}
		private ulong _recieve_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"recieve_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong recieve_id
		{
			get { return _recieve_id; }
			set { _recieve_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries a uint city_id and a list of AttrData, each holding a name and its AttrComprise
	/// parts.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_attr_comprise_response")]
	public class s2c_get_attr_comprise_response : global::ProtoBuf.IExtensible
	{
		public s2c_get_attr_comprise_response() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private readonly global::System.Collections.Generic.List<AttrData> _attr_list = new global::System.Collections.Generic.List<AttrData>();
		[global::ProtoBuf.ProtoMember(2, Name=@"attr_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AttrData> attr_list
		{
			get { return _attr_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// config is optional at tag 1. type is required at tag 2 and has no initializer.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_config_response")]
	public class s2c_get_config_response : global::ProtoBuf.IExtensible
	{
		public s2c_get_config_response() {}

		private string _config = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"config", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string config
		{
			get { return _config; }
			set { _config = value; }
		}
		/// <summary>
		/// Starts null, unlike the optional config. It becomes a string only when assigned or read
		/// from input.
		/// </summary>
		private string _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string type
		{
			get { return _type; }
			set { _type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries an int local_time, a ulong server_time and an optional extend. Only local_time is a
	/// signed 32-bit value; server_time is 64-bit unsigned.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_heartbeat_response")]
	public class s2c_heartbeat_response : global::ProtoBuf.IExtensible
	{
		public s2c_heartbeat_response() {}

		private int _local_time;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"local_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int local_time
		{
			get { return _local_time; }
			set { _local_time = value; }
		}
		private ulong _server_time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"server_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong server_time
		{
			get { return _server_time; }
			set { _server_time = value; }
		}
		private string _extend = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Carries log_type and a list of LogInfo entries. An empty list still sends log_type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_log_list_response")]
	public class s2c_log_list_response : global::ProtoBuf.IExtensible
	{
		public s2c_log_list_response() {}

		private LogRecordType _log_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"log_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public LogRecordType log_type
		{
			get { return _log_type; }
			set { _log_type = value; }
		}
		private readonly global::System.Collections.Generic.List<LogInfo> _log_list = new global::System.Collections.Generic.List<LogInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"log_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<LogInfo> log_list
		{
			get { return _log_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// One required int error_code, written even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_login_game_response")]
	public class s2c_login_game_response : global::ProtoBuf.IExtensible
	{
		public s2c_login_game_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// One required uint reason, written even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_login_kick_notify")]
	public class s2c_login_kick_notify : global::ProtoBuf.IExtensible
	{
		public s2c_login_kick_notify() {}

		private uint _reason;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint reason
		{
			get { return _reason; }
			set { _reason = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Login reply with the same field names as s2c_Version_Login_Response minus challenge. user_id
	/// is an int here, so an id above 2,147,483,647 from a ulong source does not fit.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_login_responseEx")]
	public class s2c_login_responseEx : global::ProtoBuf.IExtensible
	{
		public s2c_login_responseEx() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _user_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		private uint _kingdom;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint kingdom
		{
			get { return _kingdom; }
			set { _kingdom = value; }
		}
		private string _session_key = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"session_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string session_key
		{
			get { return _session_key; }
			set { _session_key = value; }
		}
		private string _sever_ip = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sever_ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sever_ip
		{
			get { return _sever_ip; }
			set { _sever_ip = value; }
		}
		private int _sever_port;
		/// <summary>
		/// Signed int here, but uint in s2c_Version_Login_Response, so moving a port between the
		/// two needs a cast.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"sever_port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sever_port
		{
			get { return _sever_port; }
			set { _sever_port = value; }
		}
		private ulong _reg_time;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"reg_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong reg_time
		{
			get { return _reg_time; }
			set { _reg_time = value; }
		}
		private ulong _last_login_time;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong last_login_time
		{
			get { return _last_login_time; }
			set { _last_login_time = value; }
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
	/// error_id, op and roleid are all ints, while the request types op as uint and roleid as
	/// ulong, so a roleid above 2,147,483,647 has no exact form here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_op_person_response")]
	public class s2c_op_person_response : global::ProtoBuf.IExtensible
	{
		public s2c_op_person_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private int _op;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int op
		{
			get { return _op; }
			set { _op = value; }
		}
		private int _roleid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int roleid
		{
			get { return _roleid; }
			set { _roleid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries an optional city_name, int total_time and left_time, and reserve. Nothing relates
	/// the two times.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_popup_windows_ntf")]
	public class s2c_popup_windows_ntf : global::ProtoBuf.IExtensible
	{
		public s2c_popup_windows_ntf() {}

		private string _city_name = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"city_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string city_name
		{
			get { return _city_name; }
			set { _city_name = value; }
		}
		private int _total_time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		private int _left_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		private string _reserve = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Carries name_type and a required bool is_repetition.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_repetition_name_response")]
	public class s2c_repetition_name_response : global::ProtoBuf.IExtensible
	{
		public s2c_repetition_name_response() {}

		private Repetition_Name_Type _name_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public Repetition_Name_Type name_type
		{
			get { return _name_type; }
			set { _name_type = value; }
		}
		private bool _is_repetition;
		/// <summary>
		/// A bool with DataFormat.Default is a varint 0 or 1. Because it is required, false is
		/// still sent, as 0x10 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_repetition", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool is_repetition
		{
			get { return _is_repetition; }
			set { _is_repetition = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries error_code, an int castle_id, buff_type and a buff_info_list. An empty list adds
	/// nothing beyond the three scalars.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_self_buff_info_response")]
	public class s2c_self_buff_info_response : global::ProtoBuf.IExtensible
	{
		public s2c_self_buff_info_response() {}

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
		private int _buff_type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"buff_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buff_type
		{
			get { return _buff_type; }
			set { _buff_type = value; }
		}
		private readonly global::System.Collections.Generic.List<buff_info> _buff_info_list = new global::System.Collections.Generic.List<buff_info>();
		[global::ProtoBuf.ProtoMember(4, Name=@"buff_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buff_info> buff_info_list
		{
			get { return _buff_info_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// One optional extend string; the message is empty when extend is "".
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_upload_log_cmdreq")]
	public class s2c_upload_log_cmdreq : global::ProtoBuf.IExtensible
	{
		public s2c_upload_log_cmdreq() {}

		private string _extend = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Required string with no initializer, so it is null until set, unlike the other string
	/// members that start as "".
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_upload_log_cmdresp")]
	public class s2c_upload_log_cmdresp : global::ProtoBuf.IExtensible
	{
		public s2c_upload_log_cmdresp() {}

		private string _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string result
		{
			get { return _result; }
			set { _result = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// A uint error_code and an optional string challenge. c2s_version_request carries version and
	/// client_info.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_version_response")]
	public class s2c_version_response : global::ProtoBuf.IExtensible
	{
		public s2c_version_response() {}

		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private string _challenge = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"challenge", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string challenge
		{
			get { return _challenge; }
			set { _challenge = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
