/*
 * Defines protobuf-net message contracts: pairs of c2s_ and s2c_ classes that share a name stem,
 * plus the record types those messages nest, covering map areas, magic points, kingdoms, map eggs,
 * zone armies and map views. Each class only holds values; ProtoBuf's serializer does all reading
 * and writing, matching properties to wire fields by the number in each ProtoMember attribute.
 * Responses carry records either as one nested message or as a list, so changing a record's field
 * numbers or types changes every message that embeds it. Both peers must agree on every number and
 * type, because the wire carries only numbers.
 */
using pbc = global::ProtoBuf.Meta.TypeModel;
using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace proto.new_message {
    /// <summary>
    /// Element type of s2c_get_map_area_info_response.area_list. All five fields are marked
    /// IsRequired, so the serializer writes each one even when it holds 0 or the type's default.
    /// Every list entry therefore carries all five tags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AreaInfo")]
  public class AreaInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The serializer needs this parameterless constructor to create an instance before it fills
    /// fields from the input; fields it never sees keep whatever the constructor and field
    /// initializers left.
    /// </summary>
    public AreaInfo() {}
    
    private uint _area_id;
    /// <summary>
    /// uint with TwosComplement is written as a base-128 varint after the key byte. For field 1 the
    /// key is (1&lt;&lt;3)|0 = 0x08, so area_id = 300 goes out as 08 AC 02: 300 = 0b100101100, and
    /// the low seven bits 0101100 with the continuation bit set make 0xAC, then 0b10 makes 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint area_id {
      get { return _area_id; }
      set { _area_id = value; }
    }
    
    private uint _league_id;
    /// <summary>
    /// The tag number, not the property name or the Name string, identifies the field on the wire.
    /// Renaming league_id is harmless, but renumbering it breaks decoding against any peer that
    /// still uses 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id {
      get { return _league_id; }
      set { _league_id = value; }
    }
    /// <summary>
    /// This field has no initializer, so a new or freshly read AreaInfo holds null here until input
    /// sets it. MagicLeague's strings start as string.Empty instead, so code that reads both types
    /// cannot assume one null convention.
    /// </summary>
    private string _league_name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_name {
      get { return _league_name; }
      set { _league_name = value; }
    }
    private string _league_tag;
    /// <summary>
    /// DataFormat.Default on a string means a length-prefixed UTF-8 byte run. The prefix counts
    /// bytes, not chars, so a tag of three non-ASCII characters may take more than three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_tag {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    private int _color;
    /// <summary>
    /// Signed int with TwosComplement is sign-extended to 64 bits before varint encoding. A
    /// negative color therefore costs ten bytes: -1 becomes ten bytes of payload, while 1 takes a
    /// single byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int color {
      get { return _color; }
      set { _color = value; }
    }
    
    /// <summary>
    /// Fields the client does not know go to a throwaway store, so they are dropped while reading
    /// rather than kept for a later write.
    /// </summary>
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return createIfMissing ? new global::ProtoBuf.BufferExtension() : null; }
  }
  
  //拉取州人口
  //序列通道：Request_GetMayAreaInfo
    /// <summary>
    /// This request has no members, so it serializes to an empty payload. The message type alone
    /// carries the request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_get_map_area_info_request")]
  public class c2s_get_map_area_info_request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Has no fields, so a written request is zero bytes long. The receiver must learn the message
    /// type from whatever frames the payload, because Protocol Buffers bytes carry no type name.
    /// </summary>
    public c2s_get_map_area_info_request() {}
    
    /// <summary>
    /// Returns null even when createIfMissing is true, so the serializer has nowhere to keep
    /// unknown fields and skips them on read; they are not written back out. Every contract in this
    /// namespace except AreaInfo returns null here.
    /// </summary>
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Pairs a required error code with a repeated AreaInfo list. The list holds the entries and
    /// the error code holds the outcome; the serializer does not tie one to the other, so a reader
    /// should check error before trusting the list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_get_map_area_info_response")]
  public class s2c_get_map_area_info_response : global::ProtoBuf.IExtensible {
    public s2c_get_map_area_info_response() {}
    
    private uint _error;
    /// <summary>
    /// Readonly with a getter only: the serializer calls Add on this existing list for each decoded
    /// entry instead of assigning a new one. Reading into an instance that already holds entries
    /// appends to them. An empty list writes nothing and reads back as an empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AreaInfo> _area_list = new global::System.Collections.Generic.List<AreaInfo>();
    [global::ProtoBuf.ProtoMember(1, Name="area_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AreaInfo> area_list {
      get { return _area_list; }
    }
  
    /// <summary>
    /// _error is declared above the list but tagged 2. The serializer orders fields by tag number,
    /// not by declaration order, so moving declarations around changes nothing on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error {
      get { return _error; }
      set { _error = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// League record nested in s2c_get_magic_point_info_response. Only league_id is required.
    /// Fields 2 to 6 carry DefaultValue attributes, so a value equal to its default is left out
    /// when writing, which keeps small records short.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MagicLeague")]
  public class MagicLeague : global::ProtoBuf.IExtensible {
    public MagicLeague() {}
    
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id {
      get { return _league_id; }
      set { _league_id = value; }
    }
    /// <summary>
    /// The initializer matches the DefaultValue("") below, and that match is what makes omission
    /// lossless. A writer holding "" skips the field, and a reader's new instance already holds "".
    /// If the initializer were "x", the same omitted field would read back as "x".
    /// </summary>
    private string _league_name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string league_name {
      get { return _league_name; }
      set { _league_name = value; }
    }
    private string _league_tag = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string league_tag {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    private uint _league_level;
    /// <summary>
    /// With DefaultValue 0, a league_level of 0 writes no bytes, and the reader's field also starts
    /// at 0. A level of 5 writes 20 05, because field 4 varint gives the key (4&lt;&lt;3)|0 = 0x20.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="league_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((uint)0)]
    public uint league_level {
      get { return _league_level; }
      set { _league_level = value; }
    }
    private uint _league_language;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((uint)0)]
    public uint league_language {
      get { return _league_language; }
      set { _league_language = value; }
    }
    private league_flag_info _flag_info;
    /// <summary>
    /// A nested message written as a length-prefixed block only when non-null. With
    /// DefaultValue(null) it starts null and stays null when the input lacks field 6, so callers
    /// must check it before reading members of league_flag_info.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="flag_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public league_flag_info flag_info {
      get { return _flag_info; }
      set { _flag_info = value; }
    }
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Holds a list of uint values and a required left_time. Neither ties a time to particular
    /// entries, so the pairing of list and time is up to the code that reads it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MP_BUFF")]
  public class MP_BUFF : global::ProtoBuf.IExtensible {
    public MP_BUFF() {}
    
    /// <summary>
    /// Not marked IsPacked, so each uint is written with its own key. The list {5, 7} becomes 08 05
    /// 08 07, not one length-prefixed block, and entries append to the existing list on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _bufflist = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, Name="bufflist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> bufflist {
      get { return _bufflist; }
    }
  
    private uint _left_time;
    /// <summary>
    /// Required, so 0 is still written, as 10 00 (key for field 2 varint, then zero). A reader
    /// cannot tell a real 0 from a writer that never set the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint left_time {
      get { return _left_time; }
      set { _left_time = value; }
    }
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Two required uints, both written on every serialization. This type sits at field 7 of
    /// s2c_get_magic_point_info_response.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MagicArray")]
  public class MagicArray : global::ProtoBuf.IExtensible {
    public MagicArray() {}
    
    private uint _ma_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="ma_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ma_id {
      get { return _ma_id; }
      set { _ma_id = value; }
    }
    
    private uint _left_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint left_time {
      get { return _left_time; }
      set { _left_time = value; }
    }
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Record reused in two places: field 8 of s2c_get_magic_point_info_response and field 3 of
    /// s2c_Get_Magic_Goods_response. Any change to its numbers or types alters both messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MagicGoods")]
  public class MagicGoods : global::ProtoBuf.IExtensible {
    public MagicGoods() {}
    
    private uint _goods;
    /// <summary>
    /// goods and contribution are both required uints, each a varint after its key. Values up to
    /// 127 fit in one byte; 128 needs two (80 01).
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="goods", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint goods {
      get { return _goods; }
      set { _goods = value; }
    }
    
    private uint _contribution;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint contribution {
      get { return _contribution; }
      set { _contribution = value; }
    }
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  //拉取魔力点信息
  //序列通道：Request_GetMagicPoint
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_get_magic_point_info_request")]
  public class c2s_get_magic_point_info_request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Carries only area_id under tag 1, so its bytes match c2s_Get_Magic_Goods_request exactly.
    /// Only the framing around the payload tells the two apart.
    /// </summary>
    public c2s_get_magic_point_info_request() {}
    
    private uint _area_id;
    /// <summary>
    /// 区域id
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint area_id {
      get { return _area_id; }
      set { _area_id = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Response made of four scalars and four nested records. Fields 5 to 8 are required
    /// sub-messages, each written as key, byte length, then the record's own fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_get_magic_point_info_response")]
  public class s2c_get_magic_point_info_response : global::ProtoBuf.IExtensible {
    public s2c_get_magic_point_info_response() {}
    
    private uint _error;
    /// <summary>
    /// The error code here is uint, while s2c_Get_Magic_Goods_response and several map responses
    /// use int. A value read from one must be converted before comparing it with another's code.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error {
      get { return _error; }
      set { _error = value; }
    }
    
    private uint _area_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint area_id {
      get { return _area_id; }
      set { _area_id = value; }
    }
    
    private uint _state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint state {
      get { return _state; }
      set { _state = value; }
    }
    
    private uint _time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time {
      get { return _time; }
      set { _time = value; }
    }
    
    /// <summary>
    /// The field starts null. After a read it stays null if field 5 was absent, because no
    /// initializer creates a MagicLeague, so callers must check it before use even though the field
    /// is marked required.
    /// </summary>
    private MagicLeague _league_info;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="league_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MagicLeague league_info {
      get { return _league_info; }
      set { _league_info = value; }
    }
    
    /// <summary>
    /// MP_BUFF's list appends on read. A response object that is reused across reads accumulates
    /// entries from earlier payloads unless the caller clears it.
    /// </summary>
    private MP_BUFF _buff_info;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="buff_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MP_BUFF buff_info {
      get { return _buff_info; }
      set { _buff_info = value; }
    }
    
    private MagicArray _array_info;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="array_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MagicArray array_info {
      get { return _array_info; }
      set { _array_info = value; }
    }
    
    private MagicGoods _goods_info;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="goods_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MagicGoods goods_info {
      get { return _goods_info; }
      set { _goods_info = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  //领取积分
  //序列通道：Request_GetMagicPointBuy
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_get_magic_point_buy_request")]
  public class c2s_get_magic_point_buy_request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Named zone_id where the sibling requests use area_id, but it sits under tag 1 like theirs.
    /// The wire sees only the number, so the naming difference has no effect on the bytes.
    /// </summary>
    public c2s_get_magic_point_buy_request() {}
    
    private uint _zone_id;
    /// <summary>
    /// 区域id
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="zone_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zone_id {
      get { return _zone_id; }
      set { _zone_id = value; }
    }
    
    private uint _item_id;
    /// <summary>
    /// 物品ID
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint item_id {
      get { return _item_id; }
      set { _item_id = value; }
    }
    
    /// <summary>
    /// uint, so a count below zero cannot be expressed. Casting a negative int into this property
    /// wraps to a large value, for example -1 to 4294967295.
    /// </summary>
    private uint _item_count;
    /// <summary>
    /// 物品数量
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint item_count {
      get { return _item_count; }
      set { _item_count = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Carries an error code plus item_id and item_count under tags 2 and 3, the same numbers
    /// c2s_get_magic_point_buy_request uses for its item fields. Field 1 differs in meaning:
    /// zone_id in the request, error here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_get_magic_point_buy_response")]
  public class s2c_get_magic_point_buy_response : global::ProtoBuf.IExtensible {
    public s2c_get_magic_point_buy_response() {}
    
    private uint _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error {
      get { return _error; }
      set { _error = value; }
    }
    
    private uint _item_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint item_id {
      get { return _item_id; }
      set { _item_id = value; }
    }
    
    private uint _item_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint item_count {
      get { return _item_count; }
      set { _item_count = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Request with one required uint under tag 1. Its byte layout is identical to
    /// c2s_get_magic_point_info_request, so only the framing selects which class reads it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_Get_Magic_Goods_request")]
  public class c2s_Get_Magic_Goods_request : global::ProtoBuf.IExtensible {
    public c2s_Get_Magic_Goods_request() {}
    
    private uint _area_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint area_id {
      get { return _area_id; }
      set { _area_id = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Uses int error_code where other magic responses use uint error. A negative code is legal
    /// here and costs ten bytes on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_Get_Magic_Goods_response")]
  public class s2c_Get_Magic_Goods_response : global::ProtoBuf.IExtensible {
    public s2c_Get_Magic_Goods_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code {
      get { return _error_code; }
      set { _error_code = value; }
    }
    
    private uint _area_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint area_id {
      get { return _area_id; }
      set { _area_id = value; }
    }
    
    private MagicGoods _goods_info;
    /// <summary>
    /// A required MagicGoods sub-message that starts null. It is filled only when field 3 appears
    /// in the input.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="goods_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MagicGoods goods_info {
      get { return _goods_info; }
      set { _goods_info = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  //三望头联帮围圈子切换
  //序列通道：Request_GetChangeZoneCircle
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_get_change_zone_circle_request")]
  public class c2s_get_change_zone_circle_request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Two required uints, zone_id and circle_id, tagged 1 and 2. Both are always written,
    /// including zeros.
    /// </summary>
    public c2s_get_change_zone_circle_request() {}
    
    private uint _zone_id;
    /// <summary>
    /// Zone
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="zone_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zone_id {
      get { return _zone_id; }
      set { _zone_id = value; }
    }
    
    private uint _circle_id;
    /// <summary>
    /// 圈子堆叠类型
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="circle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint circle_id {
      get { return _circle_id; }
      set { _circle_id = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Returns error and circle_id under tags 1 and 2. circle_id has the same tag number it has in
    /// the request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_get_change_zone_circle_response")]
  public class s2c_get_change_zone_circle_response : global::ProtoBuf.IExtensible {
    public s2c_get_change_zone_circle_response() {}
    
    private uint _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error {
      get { return _error; }
      set { _error = value; }
    }
    
    private uint _circle_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="circle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint circle_id {
      get { return _circle_id; }
      set { _circle_id = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Kingdom record used as list entries in s2c_get_kindom_info_list_response and as the single
    /// kingdom_info in s2c_get_one_kindom_info_response. All eight fields are required and written
    /// on every serialization.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="KindomInfo")]
  public class KindomInfo : global::ProtoBuf.IExtensible {
    public KindomInfo() {}
    
    /// <summary>
    /// int here, but c2s_get_one_kindom_info_request.kingdom_id is uint. Matching a request id to a
    /// record means converting between signed and unsigned, and ids above int.MaxValue cannot fit
    /// in this field.
    /// </summary>
    private int _kingdom_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kingdom_id {
      get { return _kingdom_id; }
      set { _kingdom_id = value; }
    }
    
    /// <summary>
    /// The three string fields have no initializers, so they are null on a new instance and remain
    /// null when the input omits them.
    /// </summary>
    private string _kingdom_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="kingdom_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string kingdom_name {
      get { return _kingdom_name; }
      set { _kingdom_name = value; }
    }
    
    private string _league_name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_name {
      get { return _league_name; }
      set { _league_name = value; }
    }
    
    private string _king_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="king_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string king_name {
      get { return _king_name; }
      set { _king_name = value; }
    }
    
    private int _language;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int language {
      get { return _language; }
      set { _language = value; }
    }
    
    private int _start_time;
    /// <summary>
    /// start_time and protect_time are signed ints. A negative value is valid and encodes in ten
    /// bytes, like any negative TwosComplement int.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_time {
      get { return _start_time; }
      set { _start_time = value; }
    }
    
    private int _protect_time;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="protect_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int protect_time {
      get { return _protect_time; }
      set { _protect_time = value; }
    }
    
    private int _state;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state {
      get { return _state; }
      set { _state = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Map tile state; no field of it is read (tiles_stateExtend writes none).
  /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="tiles_state")]
  public class tiles_state : global::ProtoBuf.IExtensible {
    /// <summary>
    /// With no ProtoMember properties, writing an instance produces zero bytes.
    /// </summary>
    public tiles_state() {}

    /// <summary>
    /// Because this returns null, any fields a peer puts in this message are skipped during
    /// reading, and a read instance keeps nothing from the input.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  //拉取王国列表信息
  //序列通道：Requset_GetKindomInfoList
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_get_kindom_info_list_request")]
  public class c2s_get_kindom_info_list_request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Empty request. Like c2s_get_map_area_info_request, it writes zero bytes, so the two payloads
    /// are identical.
    /// </summary>
    public c2s_get_kindom_info_list_request() {}
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Same shape as s2c_get_map_area_info_response, with a KindomInfo list at tag 1 and error at
    /// tag 2. Each list entry carries all eight required KindomInfo fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_get_kindom_info_list_response")]
  public class s2c_get_kindom_info_list_response : global::ProtoBuf.IExtensible {
    public s2c_get_kindom_info_list_response() {}
    
    private uint _error;
    /// <summary>
    /// The serializer appends to this readonly list on read. An instance reused for several reads
    /// collects kingdoms from all of them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<KindomInfo> _kingdom_list = new global::System.Collections.Generic.List<KindomInfo>();
    [global::ProtoBuf.ProtoMember(1, Name="kingdom_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<KindomInfo> kingdom_list {
      get { return _kingdom_list; }
    }
  
    /// <summary>
    /// Required uint error, written as 10 00 when zero, so it is present in every payload.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error {
      get { return _error; }
      set { _error = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  //拉取单个王国信息
  //序列通道：Request_GetOneKindomInfo
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_get_one_kindom_info_request")]
  public class c2s_get_one_kindom_info_request : global::ProtoBuf.IExtensible {
    public c2s_get_one_kindom_info_request() {}
    
    /// <summary>
    /// uint id under tag 1. The matching KindomInfo.kingdom_id is int, so the same number has
    /// different types on each side.
    /// </summary>
    private uint _kingdom_id;
    /// <summary>
    /// 王国信息
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint kingdom_id {
      get { return _kingdom_id; }
      set { _kingdom_id = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_get_one_kindom_info_response")]
  public class s2c_get_one_kindom_info_response : global::ProtoBuf.IExtensible {
    public s2c_get_one_kindom_info_response() {}
    
    private uint _error;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error {
      get { return _error; }
      set { _error = value; }
    }
    
    /// <summary>
    /// A required KindomInfo sub-message. It stays null if the input lacks field 2, so read code
    /// must check before dereferencing.
    /// </summary>
    private KindomInfo _kingdom_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="kingdom_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KindomInfo kingdom_info {
      get { return _kingdom_info; }
      set { _kingdom_info = value; }
    }
    
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Record with eight required fields mixing uint and int. hero_icon is uint while ally_icon is
    /// int, so the two icon values cannot be compared without a conversion.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AllyEventData")]
  public class AllyEventData : global::ProtoBuf.IExtensible {
    public AllyEventData() {}
    
    private uint _hero_pos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="hero_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hero_pos {
      get { return _hero_pos; }
      set { _hero_pos = value; }
    }
    
    private uint _hero_icon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="hero_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hero_icon {
      get { return _hero_icon; }
      set { _hero_icon = value; }
    }
    
    private uint _ally_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="ally_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ally_id {
      get { return _ally_id; }
      set { _ally_id = value; }
    }
    
    /// <summary>
    /// ally_name has no initializer and stays null when absent from the input.
    /// </summary>
    private string _ally_name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="ally_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ally_name {
      get { return _ally_name; }
      set { _ally_name = value; }
    }
    private uint _ally_power;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="ally_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ally_power {
      get { return _ally_power; }
      set { _ally_power = value; }
    }
    private uint _ally_level;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="ally_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ally_level {
      get { return _ally_level; }
      set { _ally_level = value; }
    }
    private int _ally_icon;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="ally_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ally_icon {
      get { return _ally_icon; }
      set { _ally_icon = value; }
    }
    
    /// <summary>
    /// event_index is a signed int. Negative indexes encode in ten bytes.
    /// </summary>
    private int _event_index;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="event_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int event_index {
      get { return _event_index; }
      set { _event_index = value; }
    }
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_map_eggs_info_request")]
  public class c2s_map_eggs_info_request : global::ProtoBuf.IExtensible {
    public c2s_map_eggs_info_request() {}
    
    /// <summary>
    /// The single required uint city_id under tag 1 is the whole request payload.
    /// </summary>
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id {
      get { return _city_id; }
      set { _city_id = value; }
    }
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Returns city_id together with a repeated uint list under tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_map_eggs_info_response")]
  public class s2c_map_eggs_info_response : global::ProtoBuf.IExtensible {
    public s2c_map_eggs_info_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id {
      get { return _city_id; }
      set { _city_id = value; }
    }
    
    /// <summary>
    /// Not packed: each uint carries its own key 0x10 (field 2, varint). Two ids 3 and 9 write as
    /// 10 03 10 09, and the reader appends them to this existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _eggs_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(2, Name="eggs_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> eggs_list {
      get { return _eggs_list; }
    }
  
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_map_eggs_reward_request")]
  public class c2s_map_eggs_reward_request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Sends city_id and eggs_id under tags 1 and 2. The response carries the same two fields
    /// shifted to tags 2 and 3.
    /// </summary>
    public c2s_map_eggs_reward_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id {
      get { return _city_id; }
      set { _city_id = value; }
    }
    
    private uint _eggs_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="eggs_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint eggs_id {
      get { return _eggs_id; }
      set { _eggs_id = value; }
    }
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    /// <summary>
    /// Fields are error_id (int), city_id, eggs_id and a list of Reward_Item_Data. city_id and
    /// eggs_id sit at different tag numbers than in the request, so the two messages cannot share a
    /// reader.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="s2c_map_eggs_reward_response")]
  public class s2c_map_eggs_reward_response : global::ProtoBuf.IExtensible {
    public s2c_map_eggs_reward_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id {
      get { return _error_id; }
      set { _error_id = value; }
    }
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id {
      get { return _city_id; }
      set { _city_id = value; }
    }
    
    private uint _eggs_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="eggs_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint eggs_id {
      get { return _eggs_id; }
      set { _eggs_id = value; }
    }
    
    /// <summary>
    /// Each Reward_Item_Data entry is a length-prefixed sub-message under tag 4, appended to this
    /// readonly list on read. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Reward_Item_Data> _item_list = new global::System.Collections.Generic.List<Reward_Item_Data>();
    [global::ProtoBuf.ProtoMember(4, Name="item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Reward_Item_Data> item_list {
      get { return _item_list; }
    }
  
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="c2s_fleet_trade_info_request")]
  public class c2s_fleet_trade_info_request : global::ProtoBuf.IExtensible {
    /// <summary>
    /// One required uint city_id under tag 1. Its bytes are identical to
    /// c2s_map_eggs_info_request's, so only framing tells them apart.
    /// </summary>
    public c2s_fleet_trade_info_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id {
      get { return _city_id; }
      set { _city_id = value; }
    }
    ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  
  /// <summary>
  /// Carries two separate ArmyInfo lists, tags 3 and 5, each paired with an int limit at tags 4 and
  /// 6. The serializer keeps the lists apart by tag, so entries cannot cross between army_list and
  /// defend_army on read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_zone_army_info_response")]
  public class s2c_zone_army_info_response : global::ProtoBuf.IExtensible {
    public s2c_zone_army_info_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    private uint _zone_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"zone_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zone_id { get { return _zone_id; } set { _zone_id = value; } }
    /// <summary>
    /// Readonly list appended to on read. If the input has no tag 3, the list stays empty, which is
    /// the same result as a zero-length army list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArmyInfo> _army_list = new global::System.Collections.Generic.List<ArmyInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyInfo> army_list { get { return _army_list; } }
    private int _army_limit;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"army_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_limit { get { return _army_limit; } set { _army_limit = value; } }
    private readonly global::System.Collections.Generic.List<ArmyInfo> _defend_army = new global::System.Collections.Generic.List<ArmyInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"defend_army", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyInfo> defend_army { get { return _defend_army; } }
    private int _defend_limit;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"defend_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int defend_limit { get { return _defend_limit; } set { _defend_limit = value; } }
    private int _recover_time;
    /// <summary>
    /// recover_time is a signed int, so a negative value is representable and costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"recover_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int recover_time { get { return _recover_time; } set { _recover_time = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Nested in PointInfo at tag 10. Its zone_id is int, while the zone army messages use uint
  /// zone_id, so callers convert between the two.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZoneInfo")]
  public class ZoneInfo : global::ProtoBuf.IExtensible {
    public ZoneInfo() {}
    
    private int _zone_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"zone_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zone_id { get { return _zone_id; } set { _zone_id = value; } }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX { get { return _gridX; } set { _gridX = value; } }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY { get { return _gridY; } set { _gridY = value; } }
    /// <summary>
    /// zone_state and left_time are required signed ints written on every serialization.
    /// </summary>
    private int _zone_state;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"zone_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zone_state { get { return _zone_state; } set { _zone_state = value; } }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time { get { return _left_time; } set { _left_time = value; } }
    private int _league_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_id { get { return _league_id; } set { _league_id = value; } }
    /// <summary>
    /// Optional with default "": an empty tag is not written, and a reader gets "" from the
    /// initializer. An absent tag and an empty tag are therefore indistinguishable.
    /// </summary>
    private string _league_tag = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string league_tag { get { return _league_tag; } set { _league_tag = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Wraps a PointInfo list so it can be carried as one optional field. Five map messages in this
  /// namespace hold this wrapper as map_info.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ManyPointInfo")]
  public class ManyPointInfo : global::ProtoBuf.IExtensible {
    public ManyPointInfo() {}
    
    /// <summary>
    /// Each PointInfo is a length-prefixed sub-message under tag 1, appended to this existing list
    /// on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PointInfo> _map_info = new global::System.Collections.Generic.List<PointInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PointInfo> map_info { get { return _map_info; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Three fields, with cfg_id and kingdom_id required. league_tag is optional and omitted when "".
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ZoneGroundInfo")]
  public class ZoneGroundInfo : global::ProtoBuf.IExtensible {
    public ZoneGroundInfo() {}
    
    private uint _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cfg_id { get { return _cfg_id; } set { _cfg_id = value; } }
    private uint _kingdom_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint kingdom_id { get { return _kingdom_id; } set { _kingdom_id = value; } }
    private string _league_tag = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string league_tag { get { return _league_tag; } set { _league_tag = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// The only field is an optional ManyPointInfo. Left null, it writes zero bytes and reads back
  /// null. Set to an empty ManyPointInfo, it writes 0A 00 (key for field 1, length 0) and reads
  /// back a non-null wrapper with an empty list, so null and empty stay distinct.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_new_mapobj_notify")]
  public class s2c_new_mapobj_notify : global::ProtoBuf.IExtensible {
    public s2c_new_mapobj_notify() {}
    
    private ManyPointInfo _map_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ManyPointInfo map_info { get { return _map_info; } set { _map_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// server_id at tag 1, a signed ErrCode at tag 2 and an optional ManyPointInfo at tag 3. The same
  /// layout is used by s2c_enter_map_response and s2c_Get_MapView_response, so their payloads are
  /// byte-compatible.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_move_map_response")]
  public class s2c_move_map_response : global::ProtoBuf.IExtensible {
    public s2c_move_map_response() {}
    
    private uint _server_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id { get { return _server_id; } set { _server_id = value; } }
    private int _ErrCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ErrCode { get { return _ErrCode; } set { _ErrCode = value; } }
    private ManyPointInfo _map_info = null;
    /// <summary>
    /// Null by default and left out when null. A failed move may therefore arrive with no map data,
    /// and callers should check ErrCode and null before reading points.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ManyPointInfo map_info { get { return _map_info; } set { _map_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Echoes target grid coordinates at tags 1 and 2, the same numbers the detail request uses, and
  /// adds ptype and an optional MapPointDetail.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_mappoint_detail_response")]
  public class s2c_mappoint_detail_response : global::ProtoBuf.IExtensible {
    public s2c_mappoint_detail_response() {}
    
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x { get { return _target_grid_x; } set { _target_grid_x = value; } }
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y { get { return _target_grid_y; } set { _target_grid_y = value; } }
    private int _ptype;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ptype { get { return _ptype; } set { _ptype = value; } }
    /// <summary>
    /// Named resDetail but typed MapPointDetail, which has its own resDetail of type
    /// ResourceInfoDetail. Reaching the resource data takes response.resDetail.resDetail, with a
    /// null check at each step.
    /// </summary>
    private MapPointDetail _resDetail = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"resDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapPointDetail resDetail { get { return _resDetail; } set { _resDetail = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Carries only a required signed ErrCode. ErrCode 0 is still written, as 08 00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_leave_map_response")]
  public class s2c_leave_map_response : global::ProtoBuf.IExtensible {
    public s2c_leave_map_response() {}
    
    private int _ErrCode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ErrCode { get { return _ErrCode; } set { _ErrCode = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Unlike the other map responses, map_info here is a single PointInfo rather than a
  /// ManyPointInfo wrapper. Code that handles both must branch on the message type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_targert_mapinfo_response")]
  public class s2c_get_targert_mapinfo_response : global::ProtoBuf.IExtensible {
    public s2c_get_targert_mapinfo_response() {}
    
    private uint _server_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id { get { return _server_id; } set { _server_id = value; } }
    private int _ErrCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ErrCode { get { return _ErrCode; } set { _ErrCode = value; } }
    private PointInfo _map_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PointInfo map_info { get { return _map_info; } set { _map_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Same three fields and tag numbers as s2c_move_map_response. A reader of either class decodes
  /// the other's bytes without error, so framing must select the right one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_enter_map_response")]
  public class s2c_enter_map_response : global::ProtoBuf.IExtensible {
    public s2c_enter_map_response() {}
    
    private uint _server_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id { get { return _server_id; } set { _server_id = value; } }
    private int _ErrCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ErrCode { get { return _ErrCode; } set { _ErrCode = value; } }
    private ManyPointInfo _map_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ManyPointInfo map_info { get { return _map_info; } set { _map_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// An int event code at tag 1 plus an optional ManyPointInfo at tag 2. The map data sits at tag 2
  /// here, unlike tag 1 in s2c_new_mapobj_notify.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_mapobj_notify")]
  public class s2c_change_mapobj_notify : global::ProtoBuf.IExtensible {
    public s2c_change_mapobj_notify() {}
    
    /// <summary>
    /// The C# property needs the @ prefix because event is a keyword. The contract name stays
    /// "event", and the wire uses tag 1 regardless.
    /// </summary>
    private int _event;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int @event { get { return _event; } set { _event = value; } }
    private ManyPointInfo _map_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ManyPointInfo map_info { get { return _map_info; } set { _map_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// op is a signed int here, while c2s_Op_CollectType_Request.op is uint, so matching a response
  /// to its request needs a type conversion.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Op_CollectType_Response")]
  public class s2c_Op_CollectType_Response : global::ProtoBuf.IExtensible {
    public s2c_Op_CollectType_Response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    private int _op;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int op { get { return _op; } set { _op = value; } }
    /// <summary>
    /// Optional C_Info that starts null and is written only when set. A response with error_id set
    /// may carry no info at all.
    /// </summary>
    private C_Info _info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public C_Info info { get { return _info; } set { _info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Returns an int error_id and signed grid coordinates. Negative pos_x or pos_y values are valid
  /// on the wire and take ten bytes each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Get_TarPoint_Response")]
  public class s2c_Get_TarPoint_Response : global::ProtoBuf.IExtensible {
    public s2c_Get_TarPoint_Response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    private int _pos_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_x { get { return _pos_x; } set { _pos_x = value; } }
    private int _pos_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_y { get { return _pos_y; } set { _pos_y = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Same layout as s2c_move_map_response: server_id, ErrCode and an optional ManyPointInfo at tags
  /// 1 to 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Get_MapView_response")]
  public class s2c_Get_MapView_response : global::ProtoBuf.IExtensible {
    public s2c_Get_MapView_response() {}
    
    private uint _server_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id { get { return _server_id; } set { _server_id = value; } }
    private int _ErrCode;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ErrCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ErrCode { get { return _ErrCode; } set { _ErrCode = value; } }
    private ManyPointInfo _map_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ManyPointInfo map_info { get { return _map_info; } set { _map_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Holds only a repeated C_Info list at tag 1. An empty result writes zero bytes, so the payload
  /// is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Get_CollectType_Response")]
  public class s2c_Get_CollectType_Response : global::ProtoBuf.IExtensible {
    public s2c_Get_CollectType_Response() {}
    
    /// <summary>
    /// Appended to on read. An empty input leaves the list empty, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<C_Info> _c_info = new global::System.Collections.Generic.List<C_Info>();
    [global::ProtoBuf.ProtoMember(1, Name=@"c_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<C_Info> c_info { get { return _c_info; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Extends s2c_Get_TarPoint_Response's layout with a signed leftTime at tag 4. Tags 1 to 3 match,
  /// so this class can read a TarPoint payload and leaves leftTime at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Find_TarPoint_Response")]
  public class s2c_Find_TarPoint_Response : global::ProtoBuf.IExtensible {
    public s2c_Find_TarPoint_Response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    private int _pos_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_x { get { return _pos_x; } set { _pos_x = value; } }
    private int _pos_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_y { get { return _pos_y; } set { _pos_y = value; } }
    private int _leftTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftTime { get { return _leftTime; } set { _leftTime = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Returns int coordinates named targert_x and targert_y, plus an optional reserve string left
  /// out when "".
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Find_Empty_Cell_Point_Response")]
  public class s2c_Find_Empty_Cell_Point_Response : global::ProtoBuf.IExtensible {
    public s2c_Find_Empty_Cell_Point_Response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    private int _targert_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targert_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_x { get { return _targert_x; } set { _targert_x = value; } }
    private int _targert_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"targert_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_y { get { return _targert_y; } set { _targert_y = value; } }
    /// <summary>
    /// With initializer and DefaultValue both "", an unset reserve costs no bytes and reads back as
    /// "".
    /// </summary>
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve { get { return _reserve; } set { _reserve = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Requests armies for a uint zone_id. The optional reverse string is omitted when "", so the
  /// usual payload is only the zone id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_zone_army_info_request")]
  public class c2s_zone_army_info_request : global::ProtoBuf.IExtensible {
    public c2s_zone_army_info_request() {}
    
    private uint _zone_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"zone_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint zone_id { get { return _zone_id; } set { _zone_id = value; } }
    private string _reverse = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reverse { get { return _reverse; } set { _reverse = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// gird_x and gird_y are signed ints followed by uint server_id and ulong user_id. The ulong is a
  /// plain varint, so large ids can take up to ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_move_map_request")]
  public class c2s_move_map_request : global::ProtoBuf.IExtensible {
    public c2s_move_map_request() {}
    
    private int _gird_x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_x { get { return _gird_x; } set { _gird_x = value; } }
    private int _gird_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_y { get { return _gird_y; } set { _gird_y = value; } }
    private uint _server_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id { get { return _server_id; } set { _server_id = value; } }
    /// <summary>
    /// ulong with TwosComplement: ids below 128 take one byte, while values at or above 2^63 take
    /// ten bytes.
    /// </summary>
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id { get { return _user_id; } set { _user_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Sends target coordinates at tags 1 and 2, which the detail response echoes under the same
  /// numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_mappoint_detail_request")]
  public class c2s_mappoint_detail_request : global::ProtoBuf.IExtensible {
    public c2s_mappoint_detail_request() {}
    
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x { get { return _target_grid_x; } set { _target_grid_x = value; } }
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y { get { return _target_grid_y; } set { _target_grid_y = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Two required fields, server_id and user_id. These are the same types as tags 3 and 4 of the
  /// enter and move requests, but here they sit at tags 1 and 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_leave_map_request")]
  public class c2s_leave_map_request : global::ProtoBuf.IExtensible {
    public c2s_leave_map_request() {}
    
    private uint _server_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id { get { return _server_id; } set { _server_id = value; } }
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id { get { return _user_id; } set { _user_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Field for field identical to c2s_move_map_request (tags 1 to 4, same types), so the bytes of
  /// one parse cleanly as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_enter_map_request")]
  public class c2s_enter_map_request : global::ProtoBuf.IExtensible {
    public c2s_enter_map_request() {}
    
    private int _gird_x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_x { get { return _gird_x; } set { _gird_x = value; } }
    private int _gird_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_y { get { return _gird_y; } set { _gird_y = value; } }
    private uint _server_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"server_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_id { get { return _server_id; } set { _server_id = value; } }
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id { get { return _user_id; } set { _user_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// op is uint here against an int op in the response. info is optional and left out when null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Op_CollectType_Request")]
  public class c2s_Op_CollectType_Request : global::ProtoBuf.IExtensible {
    public c2s_Op_CollectType_Request() {}
    
    private uint _op;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint op { get { return _op; } set { _op = value; } }
    private C_Info _info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public C_Info info { get { return _info; } set { _info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Six required fields. The same numbers and types appear in c2s_Find_TarPoint_Request, so the
  /// two requests are byte-identical for the same values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_TarPoint_Request")]
  public class c2s_Get_TarPoint_Request : global::ProtoBuf.IExtensible {
    public c2s_Get_TarPoint_Request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level { get { return _level; } set { _level = value; } }
    private int _res_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"res_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res_id { get { return _res_id; } set { _res_id = value; } }
    /// <summary>
    /// camera_x and camera_y are signed ints and are written even when 0.
    /// </summary>
    private int _camera_x;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"camera_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camera_x { get { return _camera_x; } set { _camera_x = value; } }
    private int _camera_y;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"camera_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camera_y { get { return _camera_y; } set { _camera_y = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Only signed grid coordinates at tags 1 and 2, both always written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_MapView_request")]
  public class c2s_Get_MapView_request : global::ProtoBuf.IExtensible {
    public c2s_Get_MapView_request() {}
    
    private int _gird_x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_x { get { return _gird_x; } set { _gird_x = value; } }
    private int _gird_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_y { get { return _gird_y; } set { _gird_y = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// The single field is optional with default "". An unset request writes zero bytes, like the
  /// other empty requests.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_CollectType_Request")]
  public class c2s_Get_CollectType_Request : global::ProtoBuf.IExtensible {
    public c2s_Get_CollectType_Request() {}
    
    private string _reverse = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reverse { get { return _reverse; } set { _reverse = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Same layout as c2s_Get_TarPoint_Request. The response types differ: s2c_Find_TarPoint_Response
  /// adds leftTime.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Find_TarPoint_Request")]
  public class c2s_Find_TarPoint_Request : global::ProtoBuf.IExtensible {
    public c2s_Find_TarPoint_Request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level { get { return _level; } set { _level = value; } }
    private int _res_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"res_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res_id { get { return _res_id; } set { _res_id = value; } }
    private int _camera_x;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"camera_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camera_x { get { return _camera_x; } set { _camera_x = value; } }
    private int _camera_y;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"camera_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camera_y { get { return _camera_y; } set { _camera_y = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Sends a signed start point and radius, always written, plus an optional reserve string left
  /// out when "".
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Find_Empty_Cell_Point_Request")]
  public class c2s_Find_Empty_Cell_Point_Request : global::ProtoBuf.IExtensible {
    public c2s_Find_Empty_Cell_Point_Request() {}
    
    private int _start_x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"start_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_x { get { return _start_x; } set { _start_x = value; } }
    private int _start_y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"start_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int start_y { get { return _start_y; } set { _start_y = value; } }
    /// <summary>
    /// radius is a signed int. Nothing here rejects zero or negative values; a negative radius
    /// simply encodes in ten bytes.
    /// </summary>
    private int _radius;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"radius", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int radius { get { return _radius; } set { _radius = value; } }
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve { get { return _reserve; } set { _reserve = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Three required signed ints. kingID is int, unlike the uint kingdom ids in ZoneGroundInfo and
  /// TribeGroundInfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapPos")]
  public class MapPos : global::ProtoBuf.IExtensible {
    public MapPos() {}
    
    private int _kingID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"kingID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kingID { get { return _kingID; } set { _kingID = value; } }
    private int _gird_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gird_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_x { get { return _gird_x; } set { _gird_x = value; } }
    private int _gird_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gird_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gird_y { get { return _gird_y; } set { _gird_y = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Four optional sub-messages, all null by default. Only the non-null ones are written, so a
  /// reader must null-check each, and it may find none, one or several set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapPointDetail")]
  public class MapPointDetail : global::ProtoBuf.IExtensible {
    public MapPointDetail() {}
    
    private ResourceInfoDetail _resDetail = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResourceInfoDetail resDetail { get { return _resDetail; } set { _resDetail = value; } }
    private TribecastleDetail _tribeDetail = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tribeDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TribecastleDetail tribeDetail { get { return _tribeDetail; } set { _tribeDetail = value; } }
    /// <summary>
    /// monsterDetail has type MonsterInfo, the same type PointInfo uses at its tag 4, so a change
    /// to MonsterInfo reaches both.
    /// </summary>
    private MonsterInfo _monsterDetail = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monsterDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MonsterInfo monsterDetail { get { return _monsterDetail; } set { _monsterDetail = value; } }
    private RelicInfoDetail _relicDetail = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"relicDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RelicInfoDetail relicDetail { get { return _relicDetail; } set { _relicDetail = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// One map point. Ptype is required; every other field is an optional nested record that defaults
  /// to null. Nothing in this class links Ptype to which record is set, so readers must null-check
  /// whichever they use.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PointInfo")]
  public class PointInfo : global::ProtoBuf.IExtensible {
    public PointInfo() {}
    
    private global::PointType _Ptype;
    /// <summary>
    /// The enum travels as a varint of its numeric value, not its name. Renumbering PointType
    /// members changes how existing payloads decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Ptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::PointType Ptype { get { return _Ptype; } set { _Ptype = value; } }
    /// <summary>
    /// Each of tags 2 to 10 is written only when non-null. A point with only Ptype set encodes as
    /// just the key 08 and the enum's number.
    /// </summary>
    private CastleInfo _castle_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CastleInfo castle_info { get { return _castle_info; } set { _castle_info = value; } }
    private TribecastleInfo _tribe_castle_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tribe_castle_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public TribecastleInfo tribe_castle_info { get { return _tribe_castle_info; } set { _tribe_castle_info = value; } }
    private MonsterInfo _monster_info = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"monster_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MonsterInfo monster_info { get { return _monster_info; } set { _monster_info = value; } }
    private ResourceInfo _resource_info = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resource_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ResourceInfo resource_info { get { return _resource_info; } set { _resource_info = value; } }
    private MarchInfo _march_info = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"march_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchInfo march_info { get { return _march_info; } set { _march_info = value; } }
    private LeagueCastleInfo _league_castle = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"league_castle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LeagueCastleInfo league_castle { get { return _league_castle; } set { _league_castle = value; } }
    private EmptyInfo _empty_info = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"empty_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EmptyInfo empty_info { get { return _empty_info; } set { _empty_info = value; } }
    private RelicInfo _relic_info = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"relic_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RelicInfo relic_info { get { return _relic_info; } set { _relic_info = value; } }
    /// <summary>
    /// ZoneInfo at tag 10 carries its own zone and league fields. A point can hold it alongside any
    /// of the other records, since the serializer does not make them exclusive.
    /// </summary>
    private ZoneInfo _zone_info = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"zone_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ZoneInfo zone_info { get { return _zone_info; } set { _zone_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Four required fields: uint cfg_id and kingdom_id with signed positions posx and posy. Negative
  /// positions are valid and cost ten bytes each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TribeGroundInfo")]
  public class TribeGroundInfo : global::ProtoBuf.IExtensible {
    public TribeGroundInfo() {}
    
    private uint _cfg_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfg_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cfg_id { get { return _cfg_id; } set { _cfg_id = value; } }
    private int _posx;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posx { get { return _posx; } set { _posx = value; } }
    private int _posy;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posy { get { return _posy; } set { _posy = value; } }
    private uint _kingdom_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint kingdom_id { get { return _kingdom_id; } set { _kingdom_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
