/*
 * Declares the city-detail message contracts: tile and building requests and replies keyed by
 * city_id and pos_index, a timeout notice, two time-change notices, an unlock-reward exchange, a
 * gold-cost query, and the INTERNAL_STATE enum. The replies reuse city_land_info and
 * city_build_info from the castle messages, either as lists or as a single nested record. Members
 * follow the same protobuf-net pattern: numbered required or optional fields, get-only lists, and
 * null extension objects, so unknown fields are dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// Requests by city_id alone; no position or tile number is sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_tile_build_request")]
	public class c2s_tile_build_request : global::ProtoBuf.IExtensible
	{
		public c2s_tile_build_request() {}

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
	/// Returns the city_id with a city_land_info list at tag 2 and a city_build_info list at tag 3.
	/// Either list may be empty, and an empty list adds no bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_tile_build_response")]
	public class s2c_tile_build_response : global::ProtoBuf.IExtensible
	{
		public s2c_tile_build_response() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		/// <summary>
		/// Each entry is written as its own length-prefixed record with key byte 0x12, so the
		/// receiver's list order matches the sender's.
		/// </summary>
		private readonly global::System.Collections.Generic.List<proto.new_message.city_land_info> _tile_info = new global::System.Collections.Generic.List<proto.new_message.city_land_info>();
        [global::ProtoBuf.ProtoMember(2, Name = @"tile_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<proto.new_message.city_land_info> tile_info
		{
			get { return _tile_info; }
		}
  
		private readonly global::System.Collections.Generic.List<proto.new_message.city_build_info> _build_info = new global::System.Collections.Generic.List<proto.new_message.city_build_info>();
        [global::ProtoBuf.ProtoMember(3, Name = @"build_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<proto.new_message.city_build_info> build_info
		{
			get { return _build_info; }
		}
  
		private string _reserve = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Carries city_id, pos_index and building_id. pos_index is a uint here, while every other
	/// pos_index in these messages is an int, so a negative position cannot be expressed in this
	/// request.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_create_levelup_building_request")]
	public class c2s_create_levelup_building_request : global::ProtoBuf.IExtensible
	{
		public c2s_create_levelup_building_request() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private uint _pos_index;
        /// <summary>
        /// Unsigned, so a caller holding an int position needs a cast, and in unchecked code -1
        /// becomes 4,294,967,295.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint pos_index
		{
			get { return _pos_index; }
			set { _pos_index = value; }
		}
		private int _building_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"building_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int building_id
		{
			get { return _building_id; }
			set { _building_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply with city_id, error_code and an optional build_info. DefaultValue(null) means
	/// build_info is omitted while null, so a reply can carry only the first two fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_create_levelup_building_response")]
	public class s2c_create_levelup_building_response : global::ProtoBuf.IExtensible
	{
		public s2c_create_levelup_building_response() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _error_code;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		/// <summary>
		/// Starts null and stays null when tag 3 is absent, so check it before reading its members.
		/// </summary>
		private proto.new_message.city_build_info _build_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"build_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public proto.new_message.city_build_info build_info
		{
			get { return _build_info; }
			set { _build_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries city_id and a signed pos_index, both required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_destroy_building_request")]
	public class c2s_destroy_building_request : global::ProtoBuf.IExtensible
	{
		public c2s_destroy_building_request() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _pos_index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos_index
		{
			get { return _pos_index; }
			set { _pos_index = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Same three members as the create/level-up reply, but here build_info is required and has no
	/// initializer, so a new instance holds null in it until assigned.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_destroy_building_response")]
	public class s2c_destroy_building_response : global::ProtoBuf.IExtensible
	{
		public s2c_destroy_building_response() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _error_code;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		/// <summary>
		/// No initializer: null on a fresh object, unlike the optional build_info of the create
		/// reply, which declares that null explicitly.
		/// </summary>
		private proto.new_message.city_build_info _build_info;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"build_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.city_build_info build_info
		{
			get { return _build_info; }
			set { _build_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries city_id and a signed pos_index, the same layout as c2s_destroy_building_request, so
	/// equal values give identical bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_unlock_tile_request")]
	public class c2s_unlock_tile_request : global::ProtoBuf.IExtensible
	{
		public c2s_unlock_tile_request() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _pos_index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos_index
		{
			get { return _pos_index; }
			set { _pos_index = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Reply with city_id, error_code and a required city_land_info tile_info that starts null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_unlock_tile_response")]
	public class s2c_unlock_tile_response : global::ProtoBuf.IExtensible
	{
		public s2c_unlock_tile_response() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _error_code;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		/// <summary>
		/// A single city_land_info rather than the list that s2c_tile_build_response carries at tag
		/// 2.
		/// </summary>
		private proto.new_message.city_land_info _tile_info;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"tile_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.city_land_info tile_info
		{
			get { return _tile_info; }
			set { _tile_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Notice with building_operate_type, city_id, pos_index and building_config_id, all required.
	/// These match tags 1 to 4 of s2c_internal_operate_time_change_notify, which adds left_time at
	/// tag 5.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_internal_operate_timeout_notify")]
	public class s2c_internal_operate_timeout_notify : global::ProtoBuf.IExtensible
	{
		public s2c_internal_operate_timeout_notify() {}

		private int _building_operate_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int building_operate_type
		{
			get { return _building_operate_type; }
			set { _building_operate_type = value; }
		}
		private uint _city_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _pos_index;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos_index
		{
			get { return _pos_index; }
			set { _pos_index = value; }
		}
		private int _building_config_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"building_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int building_config_id
		{
			get { return _building_config_id; }
			set { _building_config_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Carries city_id and pos_index with the same tags and types as c2s_unlock_tile_request, so
	/// the two encode to identical bytes for the same values.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_unlock_reward_request")]
	public class c2s_unlock_reward_request : global::ProtoBuf.IExtensible
	{
		public c2s_unlock_reward_request() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _pos_index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos_index
		{
			get { return _pos_index; }
			set { _pos_index = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Returns city_id and pos_index around an error_code at tag 2, and adds peopleNum and powerNum
	/// as signed ints at tags 4 and 5.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_unlock_reward_response")]
	public class s2c_unlock_reward_response : global::ProtoBuf.IExtensible
	{
		public s2c_unlock_reward_response() {}

		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _error_code;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}
		private int _pos_index;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos_index
		{
			get { return _pos_index; }
			set { _pos_index = value; }
		}
		private int _peopleNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"peopleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int peopleNum
		{
			get { return _peopleNum; }
			set { _peopleNum = value; }
		}
		private int _powerNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"powerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int powerNum
		{
			get { return _powerNum; }
			set { _powerNum = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Same four fields and tags as c2s_use_timegold_request: op_type, city_id, op_id and param2,
	/// all required.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_actualNeed_timegold_request")]
	public class c2s_get_actualNeed_timegold_request : global::ProtoBuf.IExtensible
	{
		public c2s_get_actualNeed_timegold_request() {}

		private int _op_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int op_type
		{
			get { return _op_type; }
			set { _op_type = value; }
		}
		private uint _city_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _op_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"op_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int op_id
		{
			get { return _op_id; }
			set { _op_id = value; }
		}
		private int _param2;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int param2
		{
			get { return _param2; }
			set { _param2 = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}

namespace proto.new_message
{
	/// <summary>
	/// Puts error_id at tag 1, the four request values shifted to tags 2 to 5, then actual_time and
	/// actual_gold. Its first five tags match s2c_use_timegold_response, which differs only in the
	/// members at tags 6 and 7.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_actualNeed_timegold_response")]
	public class s2c_get_actualNeed_timegold_response : global::ProtoBuf.IExtensible
	{
		public s2c_get_actualNeed_timegold_response() {}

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
		private int _actual_time;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"actual_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int actual_time
		{
			get { return _actual_time; }
			set { _actual_time = value; }
		}
		private int _actual_gold;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"actual_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int actual_gold
		{
			get { return _actual_gold; }
			set { _actual_gold = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// Same first four fields as s2c_internal_operate_timeout_notify, plus a signed left_time at
	/// tag 5.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_internal_operate_time_change_notify")]
	public class s2c_internal_operate_time_change_notify : global::ProtoBuf.IExtensible
	{
		public s2c_internal_operate_time_change_notify() {}

		private int _building_operate_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int building_operate_type
		{
			get { return _building_operate_type; }
			set { _building_operate_type = value; }
		}
		private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _pos_index;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos_index
		{
			get { return _pos_index; }
			set { _pos_index = value; }
		}
		private int _building_config_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"building_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int building_config_id
		{
			get { return _building_config_id; }
			set { _building_config_id = value; }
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
	/// Identical members, types and tags to s2c_internal_operate_time_change_notify, so the bytes
	/// of one decode cleanly as the other. Which class a receiver uses has to be decided outside
	/// the message body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_internal_operate_time_change_notify_ex")]
	public class s2c_internal_operate_time_change_notify_ex : global::ProtoBuf.IExtensible
	{
		public s2c_internal_operate_time_change_notify_ex() {}

		private int _building_operate_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"building_operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int building_operate_type
		{
			get { return _building_operate_type; }
			set { _building_operate_type = value; }
		}
		private uint _city_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		private int _pos_index;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int pos_index
		{
			get { return _pos_index; }
			set { _pos_index = value; }
		}
		private int _building_config_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"building_config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int building_config_id
		{
			get { return _building_config_id; }
			set { _building_config_id = value; }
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
	/// State of a city research; 0 is the research still running (ReseState 0 on the client).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"INTERNAL_STATE", EnumPassthru = true)]
	public enum INTERNAL_STATE
	{
		/// <summary>
		/// 0 is also the default value of any enum field, so a field of this type that was never
		/// set reads as INTERNAL_STATE_DOING. The Name only gives the schema name; only the number
		/// 0 travels on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"INTERNAL_STATE_DOING", Value=0)]
		INTERNAL_STATE_DOING = 0,
	}
}
