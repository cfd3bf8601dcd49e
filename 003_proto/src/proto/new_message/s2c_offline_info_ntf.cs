/*
 * Declares protobuf-net contracts for an offline summary and for the mill requests and responses.
 * s2c_offline_info_ntf holds a list of CityOfflineInfo entries, each of which may embed one
 * ArmyData. It also holds a separate ArmyData list and a required offline_time. When reading, the
 * serializer builds the nested objects and appends them to the lists as their entries arrive. Each
 * mill request names a city by city_id, and each mill response carries city_id back beside its
 * results.
 */
using System;
using System.Collections.Generic;
using proto.new_message;

namespace proto.new_message {
  /// <summary>
  /// ArmyData numbers its fields 15 and 16 rather than 1 and 2. A varint key for field 15 is (15
  /// &lt;&lt; 3) | 0 = 120, which fits in one byte. Field 16 gives 128, which needs two bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArmyData")]
  public class ArmyData : global::ProtoBuf.IExtensible
  {

    private uint _army_id;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"army_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint army_id
    {
      get { return _army_id; }
      set { _army_id = value; }
    }

    /// <summary>
    /// army_count is a signed int, so a negative count can be carried, at a cost of ten bytes.
    /// </summary>
    private int _army_count;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"army_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_count
    {
      get { return _army_count; }
      set { _army_count = value; }
    }
    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Twelve fields are required and three are optional. Each of the ten resource amounts is always
  /// written, even when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityOfflineInfo")]
  public class CityOfflineInfo : global::ProtoBuf.IExtensible
  {

    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }

    private string _city_name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string city_name
    {
      get { return _city_name; }
      set { _city_name = value; }
    }

    /// <summary>
    /// The resource amounts are long varints. A value such as 5,000,000,000, which is beyond int
    /// range, still fits, and a 0 takes one byte after the key.
    /// </summary>
    private long _get_food;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"get_food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long get_food
    {
      get { return _get_food; }
      set { _get_food = value; }
    }

    private long _get_wood;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"get_wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long get_wood
    {
      get { return _get_wood; }
      set { _get_wood = value; }
    }

    private long _get_stone;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"get_stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long get_stone
    {
      get { return _get_stone; }
      set { _get_stone = value; }
    }

    private long _get_iron;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"get_iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long get_iron
    {
      get { return _get_iron; }
      set { _get_iron = value; }
    }

    private long _get_silver;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"get_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long get_silver
    {
      get { return _get_silver; }
      set { _get_silver = value; }
    }

    private long _lost_food;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"lost_food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lost_food
    {
      get { return _lost_food; }
      set { _lost_food = value; }
    }

    private long _lost_wood;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"lost_wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lost_wood
    {
      get { return _lost_wood; }
      set { _lost_wood = value; }
    }

    private long _lost_stone;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"lost_stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lost_stone
    {
      get { return _lost_stone; }
      set { _lost_stone = value; }
    }

    private long _lost_iron;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"lost_iron", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lost_iron
    {
      get { return _lost_iron; }
      set { _lost_iron = value; }
    }

    private long _lost_silver;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"lost_silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lost_silver
    {
      get { return _lost_silver; }
      set { _lost_silver = value; }
    }

    /// <summary>
    /// With an optional default of 0, a 0 is not written. A reader therefore sees an unset build_id
    /// and an explicit 0 as the same thing.
    /// </summary>
    private uint _build_id = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint build_id
    {
      get { return _build_id; }
      set { _build_id = value; }
    }

    private uint _tech_id = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tech_id
    {
      get { return _tech_id; }
      set { _tech_id = value; }
    }

    /// <summary>
    /// This ArmyData is optional under field 15 of this message. It is written only when non-null,
    /// so a city entry without it adds no bytes.
    /// </summary>
    private ArmyData _army_info = null;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"army_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyData army_info
    {
      get { return _army_info; }
      set { _army_info = value; }
    }
    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_offline_info_ntf")]
  public class s2c_offline_info_ntf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and filled by appending. Each CityOfflineInfo is its own
    /// length-delimited entry under field 1. An empty list writes nothing and reads back as an
    /// empty list, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CityOfflineInfo> _offline_list = new global::System.Collections.Generic.List<CityOfflineInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"offline_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityOfflineInfo> offline_list
    {
      get { return _offline_list; }
    }

    /// <summary>
    /// This second ArmyData list is filled by appending in the same way. It is separate from the
    /// army_info embedded in each city entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArmyData> _reserve_list = new global::System.Collections.Generic.List<ArmyData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"reserve_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyData> reserve_list
    {
      get { return _reserve_list; }
    }

    /// <summary>
    /// This is the only required scalar in the message and is written even when 0.
    /// </summary>
    private int _offline_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"offline_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int offline_time
    {
      get { return _offline_time; }
      set { _offline_time = value; }
    }

    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  //领取星辰磨坊资源
  //序列通道：Request_GetMillReward
  /// <summary>
  /// Claims a mill reward for one city. type is an int whose meaning is defined elsewhere.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_mill_reward_request")]
  public class c2s_get_mill_reward_request : global::ProtoBuf.IExtensible
  {

    private uint _city_id;
    /// <summary>
    /// 城堡id
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }

    /// <summary>
    /// The field is required and nothing here checks its range, so any int the sender sets is
    /// carried as is.
    /// </summary>
    private int _type;
    /// <summary>
    /// 1:全部领取 2:收取沙金 3:收取龙鳞
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_mill_reward_response")]
  public class s2c_get_mill_reward_response : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// error_id comes first, followed by city_id and type, so a response carries back the city and
    /// type it refers to.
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

    private int _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    /// <summary>
    /// This field is optional with a default of 0, so a reply whose value is 0 omits field 4, and
    /// the reader sees 0 either way.
    /// </summary>
    private int _value = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }

    /// <summary>
    /// Reward items are appended one per field-5 entry. With no items, the list is empty, never
    /// null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Reward_Item_Data> _item_list = new global::System.Collections.Generic.List<Reward_Item_Data>();
    [global::ProtoBuf.ProtoMember(5, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Reward_Item_Data> item_list
    {
      get { return _item_list; }
    }

    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  //拉取星辰磨坊占有信息
  //序列通道：Request_GetMillInfo
  /// <summary>
  /// Asks for the mill timers of the city given by city_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_mill_info_request")]
  public class c2s_get_mill_info_request : global::ProtoBuf.IExtensible
  {

    private uint _city_id;
    /// <summary>
    /// 城堡id
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  /// <summary>
  /// Holds five required per-resource timers plus have_item. All are signed ints and are written on
  /// every reply, zeros included.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_mill_info_response")]
  public class s2c_get_mill_info_response : global::ProtoBuf.IExtensible
  {

    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }

    private int _food_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"food_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int food_time
    {
      get { return _food_time; }
      set { _food_time = value; }
    }

    private int _wood_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wood_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wood_time
    {
      get { return _wood_time; }
      set { _wood_time = value; }
    }

    private int _stone_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"stone_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stone_time
    {
      get { return _stone_time; }
      set { _stone_time = value; }
    }

    private int _iron_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"iron_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int iron_time
    {
      get { return _iron_time; }
      set { _iron_time = value; }
    }

    /// <summary>
    /// Only the number 6 identifies this field on the wire. The property can be renamed without
    /// affecting peers, but changing the number cannot.
    /// </summary>
    private int _sliver_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"sliver_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sliver_time
    {
      get { return _sliver_time; }
      set { _sliver_time = value; }
    }

    /// <summary>
    /// have_item is an int, not a bool, so whatever integer the sender sets is passed through
    /// unchanged.
    /// </summary>
    private int _have_item;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"have_item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int have_item
    {
      get { return _have_item; }
      set { _have_item = value; }
    }

    #region Nested types
    #endregion

    /// <summary>
    /// Returning null here means unknown fields read from the wire are skipped and not preserved.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}
