/*
 * Declares the protobuf-net contracts for policy systems and technology research. Requests name a
 * city by city_id together with either a SystemType and sys_id or a tech_position and tech_id.
 * Each s2c_ reply returns an error field, named error_code or error_id depending on the message,
 * and either echoes the request's keys or returns a technology_info row, so a reply can be matched
 * to its request. s2c_system_info_response groups rows into five lists: three of RuleSystem and
 * two of CountrySystem. technology_info is the row type shared by the full listing and the
 * single-development reply. Field tags, not property names, define the wire format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// Row used in interior_list, military_list and the system_list of a reform reply; it holds an
	/// id with two int state values, all required and always written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CountrySystem")]
	public class CountrySystem : global::ProtoBuf.IExtensible
	{
		public CountrySystem() {}

		/// <summary>
		/// sys_id is a uint here but an int in RuleSystem and s2c_set_target_system_response; all
		/// of them are plain varints, so they read back the same only while the value stays between
		/// 0 and int.MaxValue.
		/// </summary>
		private uint _sys_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sys_id
		{
			get { return _sys_id; }
			set { _sys_id = value; }
		}
		private int _sys_state;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sys_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sys_state
		{
			get { return _sys_state; }
			set { _sys_state = value; }
		}
		private int _sys_active;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sys_active", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sys_active
		{
			get { return _sys_active; }
			set { _sys_active = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Row used in freedom_list, resson_list and honour_list; sys_pos is tag 1 and sys_id is tag 2,
	/// the reverse of where CountrySystem places its id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RuleSystem")]
	public class RuleSystem : global::ProtoBuf.IExtensible
	{
		public RuleSystem() {}

		private int _sys_pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sys_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sys_pos
		{
			get { return _sys_pos; }
			set { _sys_pos = value; }
		}
		private int _sys_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sys_id
		{
			get { return _sys_id; }
			set { _sys_id = value; }
		}
		private int _sys_level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sys_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sys_level
		{
			get { return _sys_level; }
			set { _sys_level = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Policy branch; the number is the "type" column of the policies config (1 freedom, 2 reason, 3 honour).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"SystemType", EnumPassthru = true)]
	public enum SystemType
	{
		/// <summary>
		/// Each value from 1 to 5 encodes as a single varint byte, so a type field costs two bytes
		/// (the key byte and the value) wherever it appears.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"system_type_freedom", Value=1)]
		system_type_freedom = 1,

		[global::ProtoBuf.ProtoEnum(Name=@"system_type_reason", Value=2)]
		system_type_reason = 2,

		[global::ProtoBuf.ProtoEnum(Name=@"system_type_honour", Value=3)]
		system_type_honour = 3,

		/// <summary>
		/// Values 4 and 5 sit outside the range covered by the summary above; in
		/// s2c_system_info_response, their lists hold CountrySystem rows rather than RuleSystem
		/// rows.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"system_type_interior", Value=4)]
		system_type_interior = 4,

		[global::ProtoBuf.ProtoEnum(Name=@"system_type_military", Value=5)]
		system_type_military = 5,
	}

	/// <summary>
	/// Requests the full technology list; the reply is s2c_all_technologyinfo_response, whose
	/// tech_list holds technology_info rows.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_all_technologyinfo_request")]
	public class c2s_all_technologyinfo_request : global::ProtoBuf.IExtensible
	{
		public c2s_all_technologyinfo_request() {}

		/// <summary>
		/// As a ulong varint, role_id takes one byte per seven bits of value, up to ten bytes for
		/// the largest ids.
		/// </summary>
		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Asks for the breakdown of one attribute for one city; city_id and attr_type come back
	/// unchanged in s2c_attribute_addition_response so the reply can be matched to the request.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_attribute_addition_request")]
	public class c2s_attribute_addition_request : global::ProtoBuf.IExtensible
	{
		public c2s_attribute_addition_request() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _attr_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"attr_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attr_type
		{
			get { return _attr_type; }
			set { _attr_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Starts developing a system in a city; type and sys_id together identify the entry, and the
	/// same three keys are echoed in s2c_develop_system_response.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_develop_system_request")]
	public class c2s_develop_system_request : global::ProtoBuf.IExtensible
	{
		public c2s_develop_system_request() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		/// <summary>
		/// Typed as SystemType with EnumPassthru, so a number outside 1 to 5 is carried through as
		/// a cast value rather than rejected.
		/// </summary>
		private SystemType _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SystemType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private uint _sys_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sys_id
		{
			get { return _sys_id; }
			set { _sys_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Starts a technology in a city slot; tech_position and tech_id match the fields of the same
	/// names in technology_info.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_develop_technology_request")]
	public class c2s_develop_technology_request : global::ProtoBuf.IExtensible
	{
		public c2s_develop_technology_request() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		/// <summary>
		/// Unsigned varint: position 0 is still written (0x10 0x00) because the field is required.
		/// </summary>
		private uint _tech_position;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tech_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tech_position
		{
			get { return _tech_position; }
			set { _tech_position = value; }
		}
		private uint _tech_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tech_id
		{
			get { return _tech_id; }
			set { _tech_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reform request without a city_id; the reply returns the type, a left_time and the resulting
	/// system_list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_reform_system_request")]
	public class c2s_reform_system_request : global::ProtoBuf.IExtensible
	{
		public c2s_reform_system_request() {}

		private SystemType _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SystemType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private uint _sys_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sys_id
		{
			get { return _sys_id; }
			set { _sys_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Sets the target system; the reply echoes type and sys_id, but its sys_id is an int while
	/// this one is a uint.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_target_system_request")]
	public class c2s_set_target_system_request : global::ProtoBuf.IExtensible
	{
		public c2s_set_target_system_request() {}

		private SystemType _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SystemType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private uint _sys_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sys_id
		{
			get { return _sys_id; }
			set { _sys_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// open_type is the only field, and s2c_system_info_response returns it unchanged as its tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_system_info_request")]
	public class c2s_system_info_request : global::ProtoBuf.IExtensible
	{
		public c2s_system_info_request() {}

		private int _open_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"open_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int open_type
		{
			get { return _open_type; }
			set { _open_type = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// tech_list arrives empty if there are no rows; error_code is always present because it is
	/// required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_all_technologyinfo_response")]
	public class s2c_all_technologyinfo_response : global::ProtoBuf.IExtensible
	{
		public s2c_all_technologyinfo_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		/// <summary>
		/// Each technology_info row is written as its own length-delimited field 2, and decoding
		/// appends rows to this existing readonly list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<technology_info> _tech_list = new global::System.Collections.Generic.List<technology_info>();
		[global::ProtoBuf.ProtoMember(2, Name=@"tech_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<technology_info> tech_list
		{
			get { return _tech_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Splits one attribute's bonus by source into separate required ints, so all seven are sent
	/// even when zero, each costing two bytes (for example, tech_add 0 is 0x18 0x00).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_attribute_addition_response")]
	public class s2c_attribute_addition_response : global::ProtoBuf.IExtensible
	{
		public s2c_attribute_addition_response() {}

		private uint _city_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _attr_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"attr_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int attr_type
		{
			get { return _attr_type; }
			set { _attr_type = value; }
		}
		/// <summary>
		/// Tags 3 to 9 hold one contribution each; the message carries no total field, so any sum
		/// has to be computed by the receiver.
		/// </summary>
		private int _tech_add;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tech_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tech_add
		{
			get { return _tech_add; }
			set { _tech_add = value; }
		}
		private int _hero_add;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hero_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hero_add
		{
			get { return _hero_add; }
			set { _hero_add = value; }
		}
		private int _system_add;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"system_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int system_add
		{
			get { return _system_add; }
			set { _system_add = value; }
		}
		private int _race_add;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"race_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int race_add
		{
			get { return _race_add; }
			set { _race_add = value; }
		}
		private int _itembuff_add;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"itembuff_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itembuff_add
		{
			get { return _itembuff_add; }
			set { _itembuff_add = value; }
		}
		private int _vip_add;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"vip_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vip_add
		{
			get { return _vip_add; }
			set { _vip_add = value; }
		}
		private int _relic_add;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"relic_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int relic_add
		{
			get { return _relic_add; }
			set { _relic_add = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Uses error_id where the technology replies use error_code; both are tag 1 varints, so the
	/// names differ but the wire layout of that field is the same.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_develop_system_response")]
	public class s2c_develop_system_response : global::ProtoBuf.IExtensible
	{
		public s2c_develop_system_response() {}

		/// <summary>
		/// As a plain varint, a negative error_id is written in ten bytes.
		/// </summary>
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
		private SystemType _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SystemType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private uint _sys_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sys_id
		{
			get { return _sys_id; }
			set { _sys_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Returns the affected technology row instead of echoing the request's keys.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_develop_technology_response")]
	public class s2c_develop_technology_response : global::ProtoBuf.IExtensible
	{
		public s2c_develop_technology_response() {}

		private int _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		/// <summary>
		/// Optional with a null default: when it is null, protobuf-net writes no field 2, and a
		/// receiver reading such a message also gets null, so readers must check it before use.
		/// </summary>
		private technology_info _tech_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tech_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public technology_info tech_info
		{
			get { return _tech_info; }
			set { _tech_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply to c2s_reform_system_request; system_list carries CountrySystem rows and may be empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_reform_system_response")]
	public class s2c_reform_system_response : global::ProtoBuf.IExtensible
	{
		public s2c_reform_system_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private SystemType _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SystemType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Always written, even when it is zero; a negative value would cost ten bytes as a plain
		/// varint.
		/// </summary>
		private int _left_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		/// <summary>
		/// Readonly collection filled by Add or by decoding; every CountrySystem is a separate
		/// length-delimited field 4.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CountrySystem> _system_list = new global::System.Collections.Generic.List<CountrySystem>();
		[global::ProtoBuf.ProtoMember(4, Name=@"system_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CountrySystem> system_list
		{
			get { return _system_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Echoes the type and system from c2s_set_target_system_request.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_target_system_response")]
	public class s2c_set_target_system_response : global::ProtoBuf.IExtensible
	{
		public s2c_set_target_system_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private SystemType _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SystemType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Declared as an int while the request's sys_id is a uint; a value above int.MaxValue
		/// would not read back as the same number here.
		/// </summary>
		private int _sys_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sys_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sys_id
		{
			get { return _sys_id; }
			set { _sys_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply to c2s_system_info_request. Tags 2 to 4 hold RuleSystem rows (position, id, level) and
	/// tags 5 and 6 hold CountrySystem rows (id, state, active), followed by three required ints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_system_info_response")]
	public class s2c_system_info_response : global::ProtoBuf.IExtensible
	{
		public s2c_system_info_response() {}

		private int _open_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"open_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int open_type
		{
			get { return _open_type; }
			set { _open_type = value; }
		}
		/// <summary>
		/// All five lists are readonly and getter-only; decoding appends to them, so reusing an
		/// instance for a second decode keeps the old rows alongside the new ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RuleSystem> _freedom_list = new global::System.Collections.Generic.List<RuleSystem>();
		[global::ProtoBuf.ProtoMember(2, Name=@"freedom_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RuleSystem> freedom_list
		{
			get { return _freedom_list; }
		}
		/// <summary>
		/// The property name resson_list must be used exactly as spelled; the wire cares only about
		/// tag 3.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RuleSystem> _resson_list = new global::System.Collections.Generic.List<RuleSystem>();
		[global::ProtoBuf.ProtoMember(3, Name=@"resson_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RuleSystem> resson_list
		{
			get { return _resson_list; }
		}
		private readonly global::System.Collections.Generic.List<RuleSystem> _honour_list = new global::System.Collections.Generic.List<RuleSystem>();
		[global::ProtoBuf.ProtoMember(4, Name=@"honour_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RuleSystem> honour_list
		{
			get { return _honour_list; }
		}
		/// <summary>
		/// Same CountrySystem type as system_list in s2c_reform_system_response, so code that reads
		/// one list's rows can read the other's.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CountrySystem> _interior_list = new global::System.Collections.Generic.List<CountrySystem>();
		[global::ProtoBuf.ProtoMember(5, Name=@"interior_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CountrySystem> interior_list
		{
			get { return _interior_list; }
		}
		private readonly global::System.Collections.Generic.List<CountrySystem> _military_list = new global::System.Collections.Generic.List<CountrySystem>();
		[global::ProtoBuf.ProtoMember(6, Name=@"military_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CountrySystem> military_list
		{
			get { return _military_list; }
		}
		/// <summary>
		/// interior_reform and military_reform are required ints, so both are always sent even when
		/// they are 0.
		/// </summary>
		private int _interior_reform;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"interior_reform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int interior_reform
		{
			get { return _interior_reform; }
			set { _interior_reform = value; }
		}
		private int _military_reform;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"military_reform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int military_reform
		{
			get { return _military_reform; }
			set { _military_reform = value; }
		}
		/// <summary>
		/// target_system is a plain int and not a SystemType, so it is not typed against the enum
		/// values on either side.
		/// </summary>
		private int _target_system;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"target_system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target_system
		{
			get { return _target_system; }
			set { _target_system = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Row shared by tech_list in s2c_all_technologyinfo_response and tech_info in
	/// s2c_develop_technology_response; all seven fields are required and always written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"technology_info")]
	public class technology_info : global::ProtoBuf.IExtensible
	{
		public technology_info() {}

		private uint _tech_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tech_id
		{
			get { return _tech_id; }
			set { _tech_id = value; }
		}
		private uint _tech_position;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tech_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint tech_position
		{
			get { return _tech_position; }
			set { _tech_position = value; }
		}
		/// <summary>
		/// The city id is a uint here, like city_id in the develop requests, so the same number can
		/// be compared directly to those fields.
		/// </summary>
		private uint _develop_city_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"develop_city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint develop_city_id
		{
			get { return _develop_city_id; }
			set { _develop_city_id = value; }
		}
		private int _develop_state;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"develop_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int develop_state
		{
			get { return _develop_state; }
			set { _develop_state = value; }
		}
		/// <summary>
		/// The int fields from tag 4 on are plain varints: small positive values take one byte,
		/// negatives take ten.
		/// </summary>
		private int _tech_level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tech_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tech_level
		{
			get { return _tech_level; }
			set { _tech_level = value; }
		}
		private int _total_time;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_time
		{
			get { return _total_time; }
			set { _total_time = value; }
		}
		/// <summary>
		/// total_time and left_time are sent as separate required ints, so both travel even when
		/// they are zero.
		/// </summary>
		private int _left_time;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int left_time
		{
			get { return _left_time; }
			set { _left_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
