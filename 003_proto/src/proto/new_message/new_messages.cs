/*
 * Defines the message contracts that the protobuf-net serializer turns into bytes and back: client
 * requests, server replies and records that describe things on a map. The classes hold data only.
 * Each property carries a numbered tag, and that number, not the property name, identifies the
 * field on the wire, so a sender fills the properties before serializing and a receiver gets a
 * filled instance back. Each c2s request type has an s2c reply type that carries some of the same
 * fields, such as a city or event id, under its own tag numbers. Replies and records can nest
 * other contracts (city_build_info, ItemCount) as length-prefixed sub-messages. Each class also
 * keeps its own store for fields it does not declare.
 */
namespace proto.new_message
{
  //拉取培训队列
  //序列通道：Request_GetTrainArmy
  /// <summary>
  /// Request that names a city and a title id. Both members are required, so both are written on
  /// every send, even when zero. Tag numbers 1 and 2, not the property names, identify the fields
  /// on the wire and must match the peer's definition.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_train_army_request")]
  public class c2s_get_train_army_request : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The deserializer creates instances through this parameterless constructor, so field
    /// initializers run first and any field missing from the incoming bytes keeps its initial
    /// value.
    /// </summary>
    public c2s_get_train_army_request() {}
    
    private uint _city_id;
    /// <summary>
    /// Tag 1 is the wire identity of this field. The property can be renamed freely, but changing
    /// the number breaks decoding against the other side. TwosComplement on a uint gives a plain
    /// varint: 1 costs one byte and 300 costs two (0xAC 0x02).
    /// 城堡id
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private int _title_id;
    /// <summary>
    /// For a signed int, TwosComplement means a negative value is sign-extended to 64 bits on the
    /// wire. A value of -1 therefore costs ten bytes rather than one.
    /// 英雄类型1-4
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title_id
    {
      get { return _title_id; }
      set { _title_id = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set, so a message with no unknown fields
    /// allocates nothing extra.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this explicit interface method while reading and writing.
    /// Extensible.GetExtensionObject creates the store on demand through the ref parameter, so
    /// unknown fields from a peer with a newer definition are kept and are written out again if the
    /// same instance is serialized.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to the train-army request. Besides a result code it carries the city id and title id
  /// again, plus an army id and a count. Its tag numbers are set apart from the request's, so
  /// city_id is tag 2 here but tag 1 in the request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_train_army_response")]
  public class s2c_get_train_army_response : global::ProtoBuf.IExtensible
  {
    
    public s2c_get_train_army_response() {}
    
    /// <summary>
    /// The result code is required at tag 1, so a zero value is still written. A negative code
    /// costs ten value bytes, because the field is a sign-extended varint.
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
    private uint _army_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"army_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint army_id
    {
      get { return _army_id; }
      set { _army_id = value; }
    }
    /// <summary>
    /// army_count is a signed varint. A count of 150 encodes as the key 0x20 followed by 0x96 0x01,
    /// four bytes in all.
    /// </summary>
    private int _army_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"army_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_count
    {
      get { return _army_count; }
      set { _army_count = value; }
    }
    /// <summary>
    /// title_id is tag 5 here but tag 2 in the request, so request bytes cannot be decoded as this
    /// reply. Data moves between the two types property by property.
    /// </summary>
    private int _title_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title_id
    {
      get { return _title_id; }
      set { _title_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request to unlock a building at a slot in a city. All three fields are required, so the
  /// smallest encoding, with every value zero, is six bytes: a one-byte key and a one-byte zero for
  /// each tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_unlock_building_request")]
  public class c2s_unlock_building_request : global::ProtoBuf.IExtensible
  {
    
    public c2s_unlock_building_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// pos_index is signed while the city id is unsigned. Values 0 to 127 encode the same way in
    /// both, but a negative index is sign-extended to ten bytes.
    /// </summary>
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index
    {
      get { return _pos_index; }
      set { _pos_index = value; }
    }
    private int _building_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"building_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int building_id
    {
      get { return _building_id; }
      set { _building_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to the unlock request. The result code and city id are always present, while the
  /// building record at tag 3 may be missing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_unlock_building_response")]
  public class s2c_unlock_building_response : global::ProtoBuf.IExtensible
  {
    
    public s2c_unlock_building_response() {}
    
    /// <summary>
    /// This reply names its result field error_code, whereas the train-army and material replies
    /// use error_id. In every one of them the field sits at tag 1, but code has to read it by the
    /// name each class declares.
    /// </summary>
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// Starts null and, being optional with a null default, is written only when set, as a
    /// length-prefixed sub-message under key 0x1A (tag 3, wire type 2). A reader gets null when the
    /// sender left it out, so code that handles this reply checks for null before using it.
    /// </summary>
    private city_build_info _build_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"build_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public city_build_info build_info
    {
      get { return _build_info; }
      set { _build_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request that names a city, a material id and a quantity. Every field is required and is
  /// therefore on the wire even when zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_make_material_request")]
  public class c2s_make_material_request : global::ProtoBuf.IExtensible
  {
    
    public c2s_make_material_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private uint _material_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"material_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint material_id
    {
      get { return _material_id; }
      set { _material_id = value; }
    }
    /// <summary>
    /// The quantity is signed, so the contract allows zero or negative counts. This class performs
    /// no range check.
    /// </summary>
    private int _material_num;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"material_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int material_num
    {
      get { return _material_num; }
      set { _material_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to the material request. It carries a result code at tag 1, the city id, material id and
  /// quantity again at tags 2 to 4, and an end time at tag 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_make_material_response")]
  public class s2c_make_material_response : global::ProtoBuf.IExtensible
  {
    
    public s2c_make_material_response() {}
    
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
    private uint _material_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"material_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint material_id
    {
      get { return _material_id; }
      set { _material_id = value; }
    }
    private int _material_num;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"material_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int material_num
    {
      get { return _material_num; }
      set { _material_num = value; }
    }
    /// <summary>
    /// end_time is a 32-bit signed varint. A value of 1,000,000,000 takes five bytes after its key,
    /// while values below 128 take one.
    /// </summary>
    private int _end_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The smallest request here holds a single required city id. A city id of 5 serializes to
  /// exactly two bytes, 0x08 0x05, and a zero id to 0x08 0x00.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_make_material_info_request")]
  public class c2s_make_material_info_request : global::ProtoBuf.IExtensible
  {
    
    public c2s_make_material_info_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with a city id, a speed-up value and an end time, all required. Unlike the other replies
  /// in this namespace it has no result-code field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_make_material_info_response")]
  public class s2c_make_material_info_response : global::ProtoBuf.IExtensible
  {
    
    public s2c_make_material_info_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// add_speed is signed, so the contract allows negative values, each costing ten value bytes on
    /// the wire.
    /// </summary>
    private int _add_speed;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"add_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int add_speed
    {
      get { return _add_speed; }
      set { _add_speed = value; }
    }
    private int _end_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request to move a building from one slot to another in a city, with an item id at tag 4. Both
  /// slot indexes are unsigned here, unlike pos_index in the unlock request, so this message cannot
  /// express a negative slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_change_building_request")]
  public class c2s_change_building_request : global::ProtoBuf.IExtensible
  {
    
    public c2s_change_building_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private uint _pos_from_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_from_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos_from_index
    {
      get { return _pos_from_index; }
      set { _pos_from_index = value; }
    }
    private uint _pos_to_index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_to_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint pos_to_index
    {
      get { return _pos_to_index; }
      set { _pos_to_index = value; }
    }
    /// <summary>
    /// The wire name itemID is cased unlike the other snake_case names. Only tag number 4 decides
    /// decoding; the Name text affects schema export, not the bytes.
    /// </summary>
    private uint _itemID;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply carrying building records for both the source slot and the target slot. Each record is
  /// optional and is left out when null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_building_response")]
  public class s2c_change_building_response : global::ProtoBuf.IExtensible
  {
    
    public s2c_change_building_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    /// <summary>
    /// Each record is its own length-prefixed sub-message under a separate tag, 3 or 4, so a reader
    /// can tell which side is missing when only one is sent.
    /// </summary>
    private city_build_info _build_info_from = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"build_info_from", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public city_build_info build_info_from
    {
      get { return _build_info_from; }
      set { _build_info_from = value; }
    }
    private city_build_info _build_info_to = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"build_info_to", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public city_build_info build_info_to
    {
      get { return _build_info_to; }
      set { _build_info_to = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request that reports an event id with an optional free-form string. The string is omitted from
  /// the output while it equals "", so in that case only event_id's key and value are sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_client_action_request")]
  public class c2s_client_action_request : global::ProtoBuf.IExtensible
  {
    
    public c2s_client_action_request() {}
    
    private uint _event_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint event_id
    {
      get { return _event_id; }
      set { _event_id = value; }
    }
    /// <summary>
    /// Strings use DataFormat.Default, which is length-prefixed UTF-8: "ab" becomes key 0x12,
    /// length 0x02 and two bytes of text. A reader that finds no tag 2 keeps the empty-string
    /// initializer rather than null.
    /// </summary>
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to the client action request, holding a result code and the event id. The class name and
  /// the contract name both contain a double underscore, and code that refers to the type must use
  /// that spelling.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_client_action__response")]
  public class s2c_client_action__response : global::ProtoBuf.IExtensible
  {
    
    public s2c_client_action__response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    private uint _event_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint event_id
    {
      get { return _event_id; }
      set { _event_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Map cell record with grid coordinates and a user id, all required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EmptyInfo")]
  public class EmptyInfo : global::ProtoBuf.IExtensible
  {
    
    public EmptyInfo() {}
    
    /// <summary>
    /// Grid coordinates are signed: x = 3 takes one value byte, while x = -3 is sign-extended and
    /// takes ten.
    /// </summary>
    private int _gridX;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    /// <summary>
    /// userID is a ulong varint. Ids below 128 take one byte, while an id with the top bit set
    /// takes the full ten.
    /// </summary>
    private ulong _userID;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Map record for a castle: owner, league, king, buff flags, position and a trailing string. Tags
  /// run from 1 to 17 without gaps. Tags 1 to 15 fit in a one-byte key, while 16 and 17 need two
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CastleInfo")]
  public class CastleInfo : global::ProtoBuf.IExtensible
  {
    
    public CastleInfo() {}
    
    private ulong _userID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong userID
    {
      get { return _userID; }
      set { _userID = value; }
    }
    /// <summary>
    /// The required strings in this class have no initializer, so a newly constructed instance
    /// holds null in each of them until a value is assigned.
    /// </summary>
    private string _userName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id
    {
      get { return _castle_id; }
      set { _castle_id = value; }
    }
    private string _castle_Name;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"castle_Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string castle_Name
    {
      get { return _castle_Name; }
      set { _castle_Name = value; }
    }
    private int _castle_Lv;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"castle_Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int castle_Lv
    {
      get { return _castle_Lv; }
      set { _castle_Lv = value; }
    }
    private string _leagueName;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"leagueName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string leagueName
    {
      get { return _leagueName; }
      set { _leagueName = value; }
    }
    private string _league_flag;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_flag
    {
      get { return _league_flag; }
      set { _league_flag = value; }
    }
    private uint _league_id;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint league_id
    {
      get { return _league_id; }
      set { _league_id = value; }
    }
    private uint _kingID;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"kingID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint kingID
    {
      get { return _kingID; }
      set { _kingID = value; }
    }
    private string _kingName;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"kingName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string kingName
    {
      get { return _kingName; }
      set { _kingName = value; }
    }
    /// <summary>
    /// Required bools are written even when false, so the three flags at tags 11 to 13 always cost
    /// two bytes each: a key, then 0x00 or 0x01.
    /// </summary>
    private bool _protected_buff;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"protected_buff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool protected_buff
    {
      get { return _protected_buff; }
      set { _protected_buff = value; }
    }
    private bool _gainBuff;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"gainBuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool gainBuff
    {
      get { return _gainBuff; }
      set { _gainBuff = value; }
    }
    private bool _debuff;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"debuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool debuff
    {
      get { return _debuff; }
      set { _debuff = value; }
    }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    /// <summary>
    /// Tag 16 is the first tag in this class whose key needs two bytes: (16 &lt;&lt; 3) | 0 is 128,
    /// written as 0x80 0x01.
    /// </summary>
    private int _MoveCastleType;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"MoveCastleType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int MoveCastleType
    {
      get { return _MoveCastleType; }
      set { _MoveCastleType = value; }
    }
    /// <summary>
    /// At tag 17 with wire type 2 the key is 138, written as 0x8A 0x01, followed by the length and
    /// the UTF-8 text.
    /// </summary>
    private string _extend;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string extend
    {
      get { return _extend; }
      set { _extend = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Map record for a tribe castle: eight required fields at tags 1 to 8, followed by three
  /// optional counters at tags 9 to 11.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TribecastleInfo")]
  public class TribecastleInfo : global::ProtoBuf.IExtensible
  {
    
    public TribecastleInfo() {}
    
    private int _tribeLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tribeLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tribeLevel
    {
      get { return _tribeLevel; }
      set { _tribeLevel = value; }
    }
    private uint _AID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"AID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint AID
    {
      get { return _AID; }
      set { _AID = value; }
    }
    private int _Acount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Acount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Acount
    {
      get { return _Acount; }
      set { _Acount = value; }
    }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private int _protected_time;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"protected_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int protected_time
    {
      get { return _protected_time; }
      set { _protected_time = value; }
    }
    private int _state;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// An optional int with a default of zero is skipped by the serializer when it is zero. A
    /// reader that finds it missing keeps the zero initializer, so the receiver cannot tell zero
    /// from missing.
    /// </summary>
    private int _left_hire = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"left_hire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_hire
    {
      get { return _left_hire; }
      set { _left_hire = value; }
    }
    private int _hire_count = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"hire_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hire_count
    {
      get { return _hire_count; }
      set { _hire_count = value; }
    }
    private int _relic_id = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"relic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relic_id
    {
      get { return _relic_id; }
      set { _relic_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Detail record for a tribe castle. It holds three nested ItemCount sub-messages and an optional
  /// left time at tag 8.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TribecastleDetail")]
  public class TribecastleDetail : global::ProtoBuf.IExtensible
  {
    
    public TribecastleDetail() {}
    
    private int _tribeLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tribeLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tribeLevel
    {
      get { return _tribeLevel; }
      set { _tribeLevel = value; }
    }
    private uint _tribeID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tribeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tribeID
    {
      get { return _tribeID; }
      set { _tribeID = value; }
    }
    private uint _aid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint aid
    {
      get { return _aid; }
      set { _aid = value; }
    }
    /// <summary>
    /// The nested required members have no initializer. A newly constructed record holds null in
    /// all three until they are assigned, and each is written as a length-prefixed sub-message.
    /// </summary>
    private ItemCount _fight;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"fight", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemCount fight
    {
      get { return _fight; }
      set { _fight = value; }
    }
    private ItemCount _sell;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"sell", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemCount sell
    {
      get { return _sell; }
      set { _sell = value; }
    }
    private uint _resID;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"resID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint resID
    {
      get { return _resID; }
      set { _resID = value; }
    }
    private ItemCount _res;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemCount res
    {
      get { return _res; }
      set { _res = value; }
    }
    /// <summary>
    /// Unlike the required left_time in TribecastleInfo and MonsterInfo, this one is optional: zero
    /// is not written, and a missing value reads back as zero.
    /// </summary>
    private int _left_time = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Map record for a monster: level, position, id, current and total life, and a left time, all
  /// required varints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterInfo")]
  public class MonsterInfo : global::ProtoBuf.IExtensible
  {
    
    public MonsterInfo() {}
    
    private int _monsterLevel;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"monsterLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int monsterLevel
    {
      get { return _monsterLevel; }
      set { _monsterLevel = value; }
    }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    private uint _id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// cur_life and total_life are separate fields, and nothing in this class keeps the current
    /// value within the total.
    /// </summary>
    private int _cur_life;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cur_life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_life
    {
      get { return _cur_life; }
      set { _cur_life = value; }
    }
    private int _total_life;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"total_life", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_life
    {
      get { return _total_life; }
      set { _total_life = value; }
    }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Map record for a resource point: type, level, amount, position and id, all required varints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResourceInfo")]
  public class ResourceInfo : global::ProtoBuf.IExtensible
  {
    
    public ResourceInfo() {}
    
    /// <summary>
    /// Rtype is a plain signed int, so any int value encodes; a negative one costs ten value bytes.
    /// </summary>
    private int _Rtype;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Rtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Rtype
    {
      get { return _Rtype; }
      set { _Rtype = value; }
    }
    private int _resLevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"resLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resLevel
    {
      get { return _resLevel; }
      set { _resLevel = value; }
    }
    private int _rescount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rescount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rescount
    {
      get { return _rescount; }
      set { _rescount = value; }
    }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX
    {
      get { return _gridX; }
      set { _gridX = value; }
    }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY
    {
      get { return _gridY; }
      set { _gridY = value; }
    }
    private uint _resID;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"resID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint resID
    {
      get { return _resID; }
      set { _resID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
