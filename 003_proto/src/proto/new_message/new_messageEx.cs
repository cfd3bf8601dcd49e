/*
 * Protobuf-net wire contracts for hero data: hero lists, job assignment and unlocking, skill
 * points, hero stats, equipped gear and prisoners held in a castle. HeroInfo and EquipData declare
 * their backing fields up front with no explicit constructor, while the rest use the
 * field-then-property form. All of them bind properties to numbered tags the same way and are
 * written in tag order. EquipData wraps an EquipmentInfo from messageEx.cs with a slot number, and
 * s2c_hero_property_response reuses EquipProperty, so changing those shared types changes these
 * messages too. Nothing here validates values; the classes only hold them.
 */
namespace proto.new_message
{
	/// <summary>
	/// Full hero record. Every scalar tag from 1 to 13 is IsRequired, so each is written even when
	/// 0, and heroJob at tag 11 is the only repeated field. Unlike most classes in these files it
	/// has no initializers for its strings, so heroName and extend start as null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HeroInfo")]
	public class HeroInfo : global::ProtoBuf.IExtensible
	{
		private uint _heroID;
		private string _heroName;
		private int _heroFace;
		private uint _heroCity;
		private uint _sex;
		private int _heroLevel;
		private int _heroPower;
		private int _heroGrade;
		private int _heroState;
		private uint _heroPos;
		/// <summary>
		/// Job codes are kept as raw uints rather than as the HeroJob enum, so reading does no enum
		/// check and accepts any value. The list is not packed, so each code is its own tag-11
		/// varint.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _heroJob = new global::System.Collections.Generic.List<uint>();
		private uint _heroExp;
		private string _extend;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroID
		{
			get { return _heroID; }
			set { _heroID = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "heroName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string heroName
		{
			get { return _heroName; }
			set { _heroName = value; }
		}

		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "heroFace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroFace
		{
			get { return _heroFace; }
			set { _heroFace = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "heroCity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroCity
		{
			get { return _heroCity; }
			set { _heroCity = value; }
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint sex
		{
			get { return _sex; }
			set { _sex = value; }
		}

		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "heroLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroLevel
		{
			get { return _heroLevel; }
			set { _heroLevel = value; }
		}

		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = "heroPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroPower
		{
			get { return _heroPower; }
			set { _heroPower = value; }
		}

		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "heroGrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroGrade
		{
			get { return _heroGrade; }
			set { _heroGrade = value; }
		}

		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "heroState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroState
		{
			get { return _heroState; }
			set { _heroState = value; }
		}

		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = "heroPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroPos
		{
			get { return _heroPos; }
			set { _heroPos = value; }
		}

		[global::ProtoBuf.ProtoMember(11, Name = "heroJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> heroJob
		{
			get { return _heroJob; }
		}

		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = "heroExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroExp
		{
			get { return _heroExp; }
			set { _heroExp = value; }
		}

		/// <summary>
		/// Required with no DefaultValue, unlike the optional extend strings in messageEx.cs, which
		/// default to "".
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = "extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string extend
		{
			get { return _extend; }
			set { _extend = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Pairs a slot number with one EquipmentInfo, and s2c_get_hero_equip_response holds a list of
	/// these. Both tags are required, but _equip starts null, so a sender has to assign it for the
	/// equipment to appear.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="EquipData")]
	public class EquipData : global::ProtoBuf.IExtensible
	{
		private uint _pos;
		private EquipmentInfo _equip = null;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return null;
		}

		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint pos
		{
			get { return _pos; }
			set { _pos = value; }
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EquipmentInfo equip
		{
			get { return _equip; }
			set { _equip = value; }
		}
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Covers values 1 to 4 and has no member at 0. With EnumPassthru, any other value passes
	/// through as a raw number. HeroInfo.heroJob stores uints, not this enum.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"HeroJob", EnumPassthru = true)]
	public enum HeroJob
	{
		[global::ProtoBuf.ProtoEnum(Name=@"Governor", Value=1)]
		Governor = 1,

		[global::ProtoBuf.ProtoEnum(Name=@"DeputyGovernor", Value=2)]
		DeputyGovernor = 2,

		[global::ProtoBuf.ProtoEnum(Name=@"Scientist", Value=3)]
		Scientist = 3,

		[global::ProtoBuf.ProtoEnum(Name=@"TeamLeader", Value=4)]
		TeamLeader = 4,
	}

	/// <summary>
	/// Has no members, so every value is unnamed. With EnumPassthru, protobuf-net carries any
	/// integer through as a raw value, and default(JobType) is 0.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"JobType", EnumPassthru = true)]
	public enum JobType
	{
	}

	/// <summary>
	/// Record with two ids, a signed state, an optional hold_info at tag 4 and a signed
	/// refresh_time at tag 5. hold_info has a null default, so it is written only when assigned and
	/// reads back null when tag 4 is absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LegendInfo")]
	public class LegendInfo : global::ProtoBuf.IExtensible
	{
		public LegendInfo() {}

		private uint _this_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint this_id
		{
			get { return _this_id; }
			set { _this_id = value; }
		}
		private uint _relic_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"relic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint relic_id
		{
			get { return _relic_id; }
			set { _relic_id = value; }
		}
		private int _state;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private HoldInfo _hold_info = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hold_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public HoldInfo hold_info
		{
			get { return _hold_info; }
			set { _hold_info = value; }
		}
		private int _refresh_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int refresh_time
		{
			get { return _refresh_time; }
			set { _refresh_time = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Job slot record of four required signed ints. cityID and heroID are ints here while HeroInfo
	/// stores heroID and heroCity as uints; for values from 0 to 2147483647 the varint bytes are
	/// the same.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerJobInfo")]
	public class PlayerJobInfo : global::ProtoBuf.IExtensible
	{
		public PlayerJobInfo() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _state;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _cityID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cityID
		{
			get { return _cityID; }
			set { _cityID = value; }
		}
		private int _heroID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroID
		{
			get { return _heroID; }
			set { _heroID = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Prisoner entry with required signed ids, icon, level and left_time, plus three optional
	/// strings. The strings are skipped while empty and read back as "" when absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrisoHeroInfo")]
	public class PrisoHeroInfo : global::ProtoBuf.IExtensible
	{
		public PrisoHeroInfo() {}

		private int _hero_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		private int _hero_icon;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hero_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hero_icon
		{
			get { return _hero_icon; }
			set { _hero_icon = value; }
		}
		private string _hero_name = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string hero_name
		{
			get { return _hero_name; }
			set { _hero_name = value; }
		}
		private int _hero_level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hero_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hero_level
		{
			get { return _hero_level; }
			set { _hero_level = value; }
		}
		private string _owner_name = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"owner_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string owner_name
		{
			get { return _owner_name; }
			set { _owner_name = value; }
		}
		private string _owner_tag = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"owner_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string owner_tag
		{
			get { return _owner_tag; }
			set { _owner_tag = value; }
		}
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

	/// <summary>
	/// Request naming one castle through castle_id, a required uint at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_prison_hero_info_request")]
	public class c2s_prison_hero_info_request : global::ProtoBuf.IExtensible
	{
		public c2s_prison_hero_info_request() {}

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
	/// Release request naming a castle and a hero, both required uints. s2c_release_hero_response
	/// carries the same pair as signed ints at tags 2 and 3, after error_code.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_release_hero_request")]
	public class c2s_release_hero_request : global::ProtoBuf.IExtensible
	{
		public c2s_release_hero_request() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private uint _hero_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Job assignment request with heroid and jobpos, both required uints, so 0 is still written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_herojob_request")]
	public class c2s_set_herojob_request : global::ProtoBuf.IExtensible
	{
		public c2s_set_herojob_request() {}

		private uint _heroid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private uint _jobpos;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"jobpos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint jobpos
		{
			get { return _jobpos; }
			set { _jobpos = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply made of the repeated HeroInfo list alone, with no error field. Zero heroes serialize
	/// to no bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_hero_response")]
	public class s2c_get_hero_response : global::ProtoBuf.IExtensible
	{
		public s2c_get_hero_response() {}

		private readonly global::System.Collections.Generic.List<HeroInfo> _heroList = new global::System.Collections.Generic.List<HeroInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"heroList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<HeroInfo> heroList
		{
			get { return _heroList; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Skill point reply with error_id, heroid and hero_skillID as required signed ints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_hero_add_skillpoint_response")]
	public class s2c_hero_add_skillpoint_response : global::ProtoBuf.IExtensible
	{
		public s2c_hero_add_skillpoint_response() {}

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
		private int _hero_skillID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hero_skillID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hero_skillID
		{
			get { return _hero_skillID; }
			set { _hero_skillID = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Job info reply made of error_id plus a repeated PlayerJobInfo list, which a reader appends
	/// to in stream order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_hero_job_info_response")]
	public class s2c_hero_job_info_response : global::ProtoBuf.IExtensible
	{
		public s2c_hero_job_info_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private readonly global::System.Collections.Generic.List<PlayerJobInfo> _jobInfoList = new global::System.Collections.Generic.List<PlayerJobInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"jobInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PlayerJobInfo> jobInfoList
		{
			get { return _jobInfoList; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Unlock reply with error_id and jobid, both required signed ints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_hero_job_unlock_response")]
	public class s2c_hero_job_unlock_response : global::ProtoBuf.IExtensible
	{
		public s2c_hero_job_unlock_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private int _jobid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"jobid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int jobid
		{
			get { return _jobid; }
			set { _jobid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Hero stats reply that reuses EquipProperty entries in hero_property, so any change to
	/// EquipProperty's tags changes this message too.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_hero_property_response")]
	public class s2c_hero_property_response : global::ProtoBuf.IExtensible
	{
		public s2c_hero_property_response() {}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		private readonly global::System.Collections.Generic.List<EquipProperty> _hero_property = new global::System.Collections.Generic.List<EquipProperty>();
		[global::ProtoBuf.ProtoMember(2, Name=@"hero_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipProperty> hero_property
		{
			get { return _hero_property; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Prisoner listing with castle_id as a required uint, then one tag-2 record per PrisoHeroInfo.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_prison_hero_info_response")]
	public class s2c_prison_hero_info_response : global::ProtoBuf.IExtensible
	{
		public s2c_prison_hero_info_response() {}

		private uint _castle_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint castle_id
		{
			get { return _castle_id; }
			set { _castle_id = value; }
		}
		private readonly global::System.Collections.Generic.List<PrisoHeroInfo> _hero_list = new global::System.Collections.Generic.List<PrisoHeroInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"hero_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PrisoHeroInfo> hero_list
		{
			get { return _hero_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Its first field is named error_code, where the other hero replies here use error_id. All
	/// three fields are required signed ints.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_release_hero_response")]
	public class s2c_release_hero_response : global::ProtoBuf.IExtensible
	{
		public s2c_release_hero_response() {}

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
		private int _hero_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Job assignment reply with error_id, heroid and jobpos as required signed ints. The request's
	/// two fields sit one tag higher here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_herojob_response")]
	public class s2c_set_herojob_response : global::ProtoBuf.IExtensible
	{
		public s2c_set_herojob_response() {}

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
		private int _jobpos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"jobpos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int jobpos
		{
			get { return _jobpos; }
			set { _jobpos = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
