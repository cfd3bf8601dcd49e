/*
 * Declares protobuf-net contracts for the mshop, gift, indent and pay_for_present exchanges and
 * for s2c_After_Battle_notify. Each class only binds properties to numbered fields and holds no
 * logic. When reading, a serializer creates each instance with its parameterless constructor and
 * assigns properties as their field numbers arrive. Classes that embed another contract, such as
 * s2c_indent_finish_response with Indent_Award or the shop messages with PbItemInMShop, carry the
 * inner object as a length-delimited submessage. Both the outer and inner contracts must therefore
 * stay in step with the peer.
 */
using System;
using proto.new_message;

namespace proto.new_message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_mshop_info_request")]
  public class c2s_mshop_info_request : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// This required string has no initializer, so it is null until assigned. The reserve fields in
    /// the other files start as "" instead.
    /// </summary>
    private string _reserver;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reserver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reserver
    {
      get { return _reserver; }
      set { _reserver = value; }
    }
    #region Nested types
    #endregion

    /// <summary>
    /// With null returned, unknown fields read from the wire are dropped and are not written back.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Every field is required, so the whole snapshot, zeros included, is written each time.
  /// s2c_mshop_info_ntf carries the same values as optional fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_mshop_info_response")]
  public class s2c_mshop_info_response : global::ProtoBuf.IExtensible
  {

    private int _exp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }

    private int _reduce_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reduce_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reduce_time
    {
      get { return _reduce_time; }
      set { _reduce_time = value; }
    }

    /// <summary>
    /// This nested message is written as a length-delimited submessage. It is a reference and stays
    /// null until a sender assigns it or a read supplies field 5.
    /// </summary>
    private PbItemInMShop _item;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PbItemInMShop item
    {
      get { return _item; }
      set { _item = value; }
    }

    /// <summary>
    /// nextFlushGold also appears in s2c_mshop_info_ntf and in s2c_flush_mshop_response, under
    /// field numbers 7 and 2. Each message keeps its own numbering.
    /// </summary>
    private int _nextFlushGold;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"nextFlushGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nextFlushGold
    {
      get { return _nextFlushGold; }
      set { _nextFlushGold = value; }
    }

    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_buy_mshop_item_request")]
  public class c2s_buy_mshop_item_request : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// A uint with TwosComplement is a plain unsigned varint. For example, an item_id of 300 takes
    /// two bytes, and any value below 128 takes one.
    /// </summary>
    private uint _item_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }

    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_buy_mshop_item_response")]
  public class s2c_buy_mshop_item_response : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// A negative error_id is sign-extended to 64 bits and costs ten bytes on the wire. A 0 or a
    /// small positive code costs one byte.
    /// </summary>
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }

    /// <summary>
    /// item_id is field 2 here and field 1 in c2s_buy_mshop_item_request. In this response it sits
    /// beside exp and level.
    /// </summary>
    private uint _item_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }

    private int _exp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Only event (field 1) is required. The other six fields are optional, with defaults of 0 or
  /// null, so a sender can transmit only the fields it sets.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_mshop_info_ntf")]
  public class s2c_mshop_info_ntf : global::ProtoBuf.IExtensible
  {

    private int _event;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int @event
    {
      get { return _event; }
      set { _event = value; }
    }

    /// <summary>
    /// A value equal to DefaultValue(0) is not written. On read, an absent field keeps the
    /// initializer's 0, so a receiver cannot tell an explicit 0 from a missing one. For example,
    /// exp = 0 produces no bytes for field 2.
    /// </summary>
    private int _exp = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    private int _level = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _left_time = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }

    private int _reduce_time = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reduce_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reduce_time
    {
      get { return _reduce_time; }
      set { _reduce_time = value; }
    }

    /// <summary>
    /// When field 6 is absent, item stays null, so code that reads item has to handle null.
    /// </summary>
    private PbItemInMShop _item = null;
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PbItemInMShop item
    {
      get { return _item; }
      set { _item = value; }
    }

    private int _nextFlushGold = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"nextFlushGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nextFlushGold
    {
      get { return _nextFlushGold; }
      set { _nextFlushGold = value; }
    }

    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// All eight fields are required, so every one is written on each send, including numeric zeros.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_After_Battle_notify")]
  public class s2c_After_Battle_notify : global::ProtoBuf.IExtensible
  {

    private uint _march_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id
    {
      get { return _march_id; }
      set { _march_id = value; }
    }

    private uint _march_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_type
    {
      get { return _march_type; }
      set { _march_type = value; }
    }

    private uint _eneryID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"eneryID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint eneryID
    {
      get { return _eneryID; }
      set { _eneryID = value; }
    }

    /// <summary>
    /// The property is named _iconID and its backing field is __iconID. The wire name _iconID is
    /// kept exactly as declared.
    /// </summary>
    private uint __iconID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"_iconID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint _iconID
    {
      get { return __iconID; }
      set { __iconID = value; }
    }

    /// <summary>
    /// eneryName, tag and extend have no initializer, so each starts null rather than empty.
    /// </summary>
    private string _eneryName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"eneryName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string eneryName
    {
      get { return _eneryName; }
      set { _eneryName = value; }
    }

    private string _tag;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tag
    {
      get { return _tag; }
      set { _tag = value; }
    }

    private uint _result;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint result
    {
      get { return _result; }
      set { _result = value; }
    }

    private string _extend;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string extend
    {
      get { return _extend; }
      set { _extend = value; }
    }

    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_flush_mshop_request")]
  public class c2s_flush_mshop_request : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// This has the same single required reserver string as c2s_mshop_info_request, so the two
    /// serialize to identical bytes. Only the contract chosen by the caller tells them apart.
    /// </summary>
    private string _reserver;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reserver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reserver
    {
      get { return _reserver; }
      set { _reserver = value; }
    }
    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_flush_mshop_response")]
  public class s2c_flush_mshop_response : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Field 1 carries an error_id and field 2 carries nextFlushGold. Both are signed, so negative
    /// values are representable.
    /// </summary>
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }

    private int _nextFlushGold;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nextFlushGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nextFlushGold
    {
      get { return _nextFlushGold; }
      set { _nextFlushGold = value; }
    }

    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}

namespace proto.new_message
{
	/// <summary>
	/// Groups five required uint amounts. s2c_indent_finish_response embeds one of these as its
	/// optional award_info submessage.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Indent_Award")]
	public class Indent_Award : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net calls this parameterless constructor to create instances while reading.
		/// </summary>
		public Indent_Award() {}

		/// <summary>
		/// Because the field is required, a 0 is still written and costs two bytes: one for the key
		/// and one for the value.
		/// </summary>
		private uint _silver;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint silver
		{
			get { return _silver; }
			set { _silver = value; }
		}
		private uint _leagueFund;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leagueFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint leagueFund
		{
			get { return _leagueFund; }
			set { _leagueFund = value; }
		}
		private uint _manuscript;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"manuscript", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint manuscript
		{
			get { return _manuscript; }
			set { _manuscript = value; }
		}
		private uint _itemID;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemID
		{
			get { return _itemID; }
			set { _itemID = value; }
		}
		private uint _itemCount;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemCount
		{
			get { return _itemCount; }
			set { _itemCount = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_buy_gift_request")]
	public class c2s_buy_gift_request : global::ProtoBuf.IExtensible
	{
		public c2s_buy_gift_request() {}

		/// <summary>
		/// payid is field 1 here. In s2c_buy_gift_response_notify it is field 2, and field 1 there
		/// is an error_id.
		/// </summary>
		private uint _payid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"payid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint payid
		{
			get { return _payid; }
			set { _payid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_buy_gift_response_notify")]
	public class s2c_buy_gift_response_notify : global::ProtoBuf.IExtensible
	{
		public s2c_buy_gift_response_notify() {}

		/// <summary>
		/// Unlike most error_id fields in these contracts, this one is a uint, so it cannot carry a
		/// negative code.
		/// </summary>
		private uint _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private uint _payid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"payid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint payid
		{
			get { return _payid; }
			set { _payid = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_gift_list_response_notify")]
	public class s2c_get_gift_list_response_notify : global::ProtoBuf.IExtensible
	{
		public s2c_get_gift_list_response_notify() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		/// <summary>
		/// The list is readonly and get-only. The serializer adds each incoming id to this existing
		/// list, so reading into an instance that already holds ids appends to them. The list is
		/// not packed, so each id gets its own key. An empty list writes nothing and reads back
		/// empty, not null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<uint> _giftIDlist = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(2, Name=@"giftIDlist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<uint> giftIDlist
		{
			get { return _giftIDlist; }
		}
		private uint _leftTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint leftTime
		{
			get { return _leftTime; }
			set { _leftTime = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_indent_finish_response")]
	public class s2c_indent_finish_response : global::ProtoBuf.IExtensible
	{
		public s2c_indent_finish_response() {}

		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		/// <summary>
		/// This is an optional submessage. When it is null, nothing is written for field 2, and a
		/// read without field 2 leaves it null. So award_info is present only when the sender set
		/// it.
		/// </summary>
		private Indent_Award _award_info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"award_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Indent_Award award_info
		{
			get { return _award_info; }
			set { _award_info = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_indent_list_response")]
	public class s2c_indent_list_response : global::ProtoBuf.IExtensible
	{
		public s2c_indent_list_response() {}

		/// <summary>
		/// Each ArtwareInfo is written as its own length-delimited entry under field 1. Entries are
		/// appended in the order they arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ArtwareInfo> _artware_list = new global::System.Collections.Generic.List<ArtwareInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"artware_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ArtwareInfo> artware_list
		{
			get { return _artware_list; }
		}
		private uint _indent_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"indent_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint indent_id
		{
			get { return _indent_id; }
			set { _indent_id = value; }
		}
		private uint _itemID;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint itemID
		{
			get { return _itemID; }
			set { _itemID = value; }
		}
		/// <summary>
		/// flushCD is a uint, so any value it carries is a non-negative varint.
		/// </summary>
		private uint _flushCD;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"flushCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint flushCD
		{
			get { return _flushCD; }
			set { _flushCD = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// EnumPassthru lets values that match no declared member pass through as their raw number
	/// instead of failing. With no members declared, every value read is such a raw number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"FunctionType", EnumPassthru = true)]
	public enum FunctionType
	{
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_pay_for_present_request")]
	public class c2s_pay_for_present_request : global::ProtoBuf.IExtensible
	{
		public c2s_pay_for_present_request() {}

		/// <summary>
		/// typ also appears as field 2 of s2c_pay_for_present_response, while product_id appears
		/// only in this request.
		/// </summary>
		private int _typ;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"typ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int typ
		{
			get { return _typ; }
			set { _typ = value; }
		}
		private int _product_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int product_id
		{
			get { return _product_id; }
			set { _product_id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_pay_for_present_response")]
	public class s2c_pay_for_present_response : global::ProtoBuf.IExtensible
	{
		public s2c_pay_for_present_response() {}

		/// <summary>
		/// error_id is a signed int, so negative codes can be carried, at a cost of ten bytes each.
		/// </summary>
		private int _error_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int error_id
		{
			get { return _error_id; }
			set { _error_id = value; }
		}
		private int _typ;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"typ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int typ
		{
			get { return _typ; }
			set { _typ = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
