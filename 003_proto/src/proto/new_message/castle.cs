using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// Asks for the castle list of one user. Same shape as the player info request.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_castleinfo_request")]
	public class c2s_castleinfo_request : global::ProtoBuf.IExtensible
	{
		public c2s_castleinfo_request() {}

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
	/// Reply with the user's current city and all of their castles.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castleinfo_response")]
	public class s2c_castleinfo_response : global::ProtoBuf.IExtensible
	{
		public s2c_castleinfo_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private ulong _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		/// <summary>
		/// city_id here is the id later requests send back in their own city_id fields.
		/// </summary>
		private uint _city_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		/// <summary>
		/// Repeated castle records; an empty list means none were sent. The list is get-only, so
		/// decoding appends into this instance.
		/// </summary>
		private readonly global::System.Collections.Generic.List<proto.new_message.castle_info> _castle_info = new global::System.Collections.Generic.List<proto.new_message.castle_info>();
        [global::ProtoBuf.ProtoMember(4, Name = @"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<proto.new_message.castle_info> castle_info
		{
			get { return _castle_info; }
		}
  
		/// <summary>
		/// Optional trailing string. It is omitted on the wire when empty and reads back as "" when
		/// absent.
		/// </summary>
		private string _reserve = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// Requests the resource snapshot of one city.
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
	/// Resource snapshot for one city: stock per resource type, food upkeep, and per-resource mill
	/// values.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_castle_resourece_response")]
	public class s2c_castle_resourece_response : global::ProtoBuf.IExtensible
	{
		public s2c_castle_resourece_response() {}

		/// <summary>
		/// Echoed city id, so a reply can be applied to the right city when several are loaded.
		/// </summary>
		private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint city_id
		{
			get { return _city_id; }
			set { _city_id = value; }
		}
		/// <summary>
		/// Each resource uses resource_info, except magic, which has its own message type.
		/// </summary>
		private proto.new_message.resource_info _food;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"food", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.resource_info food
		{
			get { return _food; }
			set { _food = value; }
		}
		private proto.new_message.resource_info _sliver;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sliver", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.resource_info sliver
		{
			get { return _sliver; }
			set { _sliver = value; }
		}
		private proto.new_message.resource_info _wood;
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
		/// magic uses magic_resource_info rather than resource_info, so code that loops over
		/// resources must treat it separately.
		/// </summary>
		private proto.new_message.magic_resource_info _magic;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"magic", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.magic_resource_info magic
		{
			get { return _magic; }
			set { _magic = value; }
		}
		/// <summary>
		/// Population shares the resource_info shape with the material resources.
		/// </summary>
		private proto.new_message.resource_info _population;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"population", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.resource_info population
		{
			get { return _population; }
			set { _population = value; }
		}
		/// <summary>
		/// A long, unlike the int mill values, so a large value does not wrap at the int limit.
		/// </summary>
		private long _expendFood;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"expendFood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long expendFood
		{
			get { return _expendFood; }
			set { _expendFood = value; }
		}
		/// <summary>
		/// Tags 10 to 14 are the mill values, one per resource. Their tag order differs from the
		/// stock fields, where sliver is tag 3 ahead of wood.
		/// </summary>
		private int _mill_food;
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
		/// <summary>
		/// The spelling sliver matches the wire name above. Renaming only one of them
		/// desynchronises the C# member and the schema name.
		/// </summary>
		private int _mill_sliver;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"mill_sliver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int mill_sliver
		{
			get { return _mill_sliver; }
			set { _mill_sliver = value; }
		}
		/// <summary>
		/// Tag 15 is the last field. New fields must take unused numbers above it to stay
		/// compatible.
		/// </summary>
		private string _reserve = string.Empty;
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
