namespace proto.new_message
{
	/// <summary>
	/// Hero record. Every scalar field is required and written every time. heroName and extend have
	/// no initializer and stay null until set, so both must be assigned before serializing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="HeroInfo")]
	public class HeroInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// There is no explicit constructor here, so the implicit public one leaves the fields at
		/// their language defaults.
		/// </summary>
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
		/// Readonly list that is never null. heroJob is the only optional field in this type, and
		/// an empty list writes nothing.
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
		/// Required string. Unlike the reserve fields in messageEx.cs it starts null, and a null
		/// value cannot satisfy the required field when the message is written.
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
	/// One equipped slot: the position and the item in it. equip is required but starts null, so
	/// every EquipData that is sent must carry an EquipmentInfo.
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

		/// <summary>
		/// The same tag-1 pos name as in the gem requests, but this message gives no rule linking
		/// the two.
		/// </summary>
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
