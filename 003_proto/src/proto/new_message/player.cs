using System;
using System.ComponentModel;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// Asks the server for one player's role data by user id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_playerinfo_request")]
	public class c2s_playerinfo_request : global::ProtoBuf.IExtensible
	{
		public c2s_playerinfo_request() {}

		/// <summary>
		/// A ulong with TwosComplement encodes as a plain unsigned varint, so the full 64-bit id
		/// range round-trips.
		/// </summary>
		private ulong _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		/// <summary>
		/// Optional string. With the DefaultValue attribute, protobuf-net omits it when it equals
		/// "". The initializer keeps the property non-null when the field is absent on decode.
		/// </summary>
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
	/// Reply to c2s_playerinfo_request. error_id carries the result code, and role_info is expected
	/// alongside it.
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
		/// <summary>
		/// Required reference field. The reply is expected to always carry role_info, even when
		/// error_id reports a failure.
		/// </summary>
		private proto.new_message.role_info _role_info;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"role_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public proto.new_message.role_info role_info
		{
			get { return _role_info; }
			set { _role_info = value; }
		}
		/// <summary>
		/// Echoes the requested user id, so a reply can be matched to its request.
		/// </summary>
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
