/*
 * Declares small shared protobuf-net records: HurtInfo pairs an army_id with a count, AttrData
 * names an attribute and lists AttrComprise parts of type and value, and PbItemInMShop lists
 * PbMShopItemInfo price records. AttrData is what s2c_get_attr_comprise_response in the player
 * messages carries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto.new_message
{
	/// <summary>
	/// Two required signed ints, army_id and count. Both are written even when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HurtInfo")]
	public class HurtInfo : global::ProtoBuf.IExtensible
	{
		public HurtInfo() {}

		private int _army_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"army_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int army_id
		{
			get { return _army_id; }
			set { _army_id = value; }
		}
		private int _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttrComprise")]
	public class AttrComprise : global::ProtoBuf.IExtensible
	{
		public AttrComprise() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int value
		{
			get { return _value; }
			// Inside the setter of a property named value, the bare word value is C#'s setter
			// argument, not the property, so _value = value stores the incoming number.
			set { _value = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttrData")]
	public class AttrData : global::ProtoBuf.IExtensible
	{
		public AttrData() {}

		/// <summary>
		/// Required string with no initializer: it is null on a new object, unlike the optional
		/// strings elsewhere that start as "".
		/// </summary>
		private string _attr_name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"attr_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string attr_name
		{
			get { return _attr_name; }
			set { _attr_name = value; }
		}
		private readonly global::System.Collections.Generic.List<AttrComprise> _comprise_list = new global::System.Collections.Generic.List<AttrComprise>();
        [global::ProtoBuf.ProtoMember(2, Name = @"comprise_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<AttrComprise> comprise_list
		{
			get { return _comprise_list; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	/// <summary>
	/// old_price and cur_price are independent required ints. Nothing checks that one is lower than
	/// the other, or that price_type and price_level fall in any range.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PbMShopItemInfo")]
	public class PbMShopItemInfo : global::ProtoBuf.IExtensible
	{
		public PbMShopItemInfo() {}

		private uint _item_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _old_price;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"old_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int old_price
		{
			get { return _old_price; }
			set { _old_price = value; }
		}
		private int _cur_price;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cur_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int cur_price
		{
			get { return _cur_price; }
			set { _cur_price = value; }
		}
		private int _price_type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"price_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int price_type
		{
			get { return _price_type; }
			set { _price_type = value; }
		}
		private int _price_level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"price_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int price_level
		{
			get { return _price_level; }
			set { _price_level = value; }
		}
		private int _state;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PbItemInMShop")]
	public class PbItemInMShop : global::ProtoBuf.IExtensible
	{
		public PbItemInMShop() {}
		
		/// <summary>
		/// Get-only list: items are added to it. An empty list makes the whole message zero bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PbMShopItemInfo> _item = new global::System.Collections.Generic.List<PbMShopItemInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PbMShopItemInfo> item
		{
			get { return _item; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return null; }
	}
}
