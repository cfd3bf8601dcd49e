/*
 * Defines the protobuf-net message contracts for marches, army and trap counts, hospitals, aid
 * troops and relics, each class mapping its properties to numbered wire fields. Messages named
 * c2s_ and s2c_ are assembled from shared record types: MarchInfo is the largest. It embeds
 * ArmyInfo, CollectRes, MarchSpeedInfo and MarchRelicInfo lists, and seven message types carry it
 * singly or as a list. The classes hold no logic: a serializer creates them through their
 * parameterless constructors, sets scalar and nested properties through setters, and fills list
 * properties in place. Compatibility with the peer rests entirely on the tag numbers, property
 * types and DataFormat values, so renaming a property is harmless on the wire but changing a tag
 * or type is not.
 */
namespace proto.new_message {
  
  /// <summary>
  /// Flat summary of one march; instances travel only inside
  /// s2c_March_Alarm_Notify.march_info_list. Every numeric field is marked required, so
  /// protobuf-net writes each of them even when it holds zero. Only userName and league_flag may be
  /// left out of the bytes, and when they are absent they read back as the empty strings set by
  /// their initializers, never as null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OtherMarchInfo")]
  public class OtherMarchInfo : global::ProtoBuf.IExtensible {
    public OtherMarchInfo() {}
    
    private uint _relation_type;
    /// <summary>
    /// TwosComplement on a uint is a plain base-128 varint: 1 is one byte, 300 is the two bytes
    /// 0xAC 0x02, and the full 32-bit range needs at most five. The same encoding applies to every
    /// uint field in these contracts.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"relation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint relation_type { get { return _relation_type; } set { _relation_type = value; } }
    private string _userName = "";
    /// <summary>
    /// Optional string whose DefaultValue equals its initializer, so the serializer leaves it out
    /// whenever it is empty. As a result, a reader cannot tell an empty name from one that was
    /// never sent. A null assigned through the setter is also not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userName { get { return _userName; } set { _userName = value; } }
    private int _icon_id;
    /// <summary>
    /// Signed ints under TwosComplement are sign-extended to 64 bits before varint encoding. A
    /// value of 1 takes one byte, but -1 takes ten. Switching to ZigZag would shorten negatives but
    /// would change the bytes the peer expects for this tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon_id { get { return _icon_id; } set { _icon_id = value; } }
    private string _league_flag = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string league_flag { get { return _league_flag; } set { _league_flag = value; } }
    private uint _march_id;
    /// <summary>
    /// Same uint type as march_id in MarchInfo, s2c_March_Alarm_Notify,
    /// s2c_March_Change_Alarm_Notify and the spy info request and response, so the value can be
    /// copied between them without a cast.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id { get { return _march_id; } set { _march_id = value; } }
    private int _left_time;
    /// <summary>
    /// In this type left_time is tag 6 and total_time tag 7. MarchInfo numbers the same pair the
    /// other way round (total 13, left 14), so code that copies between the two types must go by
    /// property name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time { get { return _left_time; } set { _left_time = value; } }
    private int _total_time;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_time { get { return _total_time; } set { _total_time = value; } }
    private int _x;
    /// <summary>
    /// Signed coordinates, written even when zero because they are required. A negative coordinate
    /// costs ten bytes under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int x { get { return _x; } set { _x = value; } }
    private int _y;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int y { get { return _y; } set { _y = value; } }
    private int _type_march;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"type_march", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type_march { get { return _type_march; } set { _type_march = value; } }
    private int _kingID;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"kingID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kingID { get { return _kingID; } set { _kingID = value; } }
    /// <summary>
    /// Explicit IExtensible member that returns null whatever createIfMissing says, so no instance
    /// keeps any extension data. Every class in this namespace closes with the same body.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Count record keyed by config_id, used in AllCity_army_Info (both its trap and army groups) and
  /// in s2c_get_army_trap_data_response.army_list. All four fields are required ints with one-byte
  /// keys. An all-zero instance therefore still encodes to eight bytes: a key byte and a zero byte
  /// for each field. Inside a list it costs two more bytes, for the list key and length.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"army_num_info")]
  public class army_num_info : global::ProtoBuf.IExtensible {
    public army_num_info() {}
    
    private int _config_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int config_id { get { return _config_id; } set { _config_id = value; } }
    private int _all_count;
    /// <summary>
    /// all_count, normal_count and hurt_count are independent fields. Nothing here ties all_count
    /// to the sum of the other two, so any such relation is up to whoever fills the record.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"all_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int all_count { get { return _all_count; } set { _all_count = value; } }
    private int _normal_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"normal_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int normal_count { get { return _normal_count; } set { _normal_count = value; } }
    private int _hurt_count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hurt_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hurt_count { get { return _hurt_count; } set { _hurt_count = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Troop entry used in MarchInfo.Alist, MarchInfo.Wlist, ManyArmy.army_list and the army_list of
  /// both march requests. AID is unsigned, while ACount is a signed int, so a negative count is
  /// representable and costs ten bytes on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArmyInfo")]
  public class ArmyInfo : global::ProtoBuf.IExtensible {
    public ArmyInfo() {}
    
    private uint _AID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"AID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint AID { get { return _AID; } set { _AID = value; } }
    private int _ACount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ACount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ACount { get { return _ACount; } set { _ACount = value; } }
    private ulong _userID;
    /// <summary>
    /// 64-bit unsigned id, wider than the int userID in MarchInfo, so moving a value from here into
    /// MarchInfo needs an explicit narrowing cast. As a worked size, a value of 2^40 needs 41 bits
    /// and so six varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong userID { get { return _userID; } set { _userID = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Pairs a signed slot number with a uint instance id. The same type fills pos_list in
  /// c2s_change_relic_request and s2c_change_relic_response, and both pos_list and disapper_list in
  /// s2c_get_city_relic_worship_response.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelicPosInfo")]
  public class RelicPosInfo : global::ProtoBuf.IExtensible {
    public RelicPosInfo() {}
    
    private int _relic_pos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"relic_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int relic_pos { get { return _relic_pos; } set { _relic_pos = value; } }
    private uint _this_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint this_id { get { return _this_id; } set { _this_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Declares only two named members, with wire values 25 and 44, each fitting in one varint byte.
  /// EnumPassthru makes protobuf-net accept and write any other integer for this enum instead of
  /// failing, so march_type properties can hold undeclared values. default(MarchType) is 0, which
  /// is not a declared member, and it is still written because the fields of this type are
  /// required.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"MarchType", EnumPassthru = true)]
  public enum MarchType {
    [global::ProtoBuf.ProtoEnum(Name=@"spy_go", Value=25)]
    spy_go = 25,
    [global::ProtoBuf.ProtoEnum(Name=@"tribe_attack", Value=44)]
    tribe_attack = 44,
  }
  
  /// <summary>
  /// Full record of one march, carried singly by the speedup, self-event, related-event and plain
  /// event notifies, the return response and return notify, and s2c_goon_march_Response, and as a
  /// list in s2c_March_Info_Response. Twenty-three scalar fields are required and always written.
  /// userName is optional with an empty default, Wlist is an optional nested ArmyInfo, and Alist,
  /// Rlist, Speedlist, Mlist and relic_list are repeated.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchInfo")]
  public class MarchInfo : global::ProtoBuf.IExtensible {
    public MarchInfo() {}
    
    private int _userID;
    /// <summary>
    /// Signed 32-bit here, while ArmyInfo.userID is ulong and CarryRelicInfo.player_id is ulong, so
    /// values larger than int.MaxValue cannot be stored in this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int userID { get { return _userID; } set { _userID = value; } }
    private string _userName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userName { get { return _userName; } set { _userName = value; } }
    private int _league_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_id { get { return _league_id; } set { _league_id = value; } }
    private uint _march_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id { get { return _march_id; } set { _march_id = value; } }
    private int _Mtype;
    /// <summary>
    /// Plain int rather than the MarchType enum, so EnumPassthru and enum naming do not apply on
    /// read or write. The wire bytes for a given number are the same either way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Mtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Mtype { get { return _Mtype; } set { _Mtype = value; } }
    private int _kingdom;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kingdom { get { return _kingdom; } set { _kingdom = value; } }
    private int _sourceX;
    /// <summary>
    /// sourceX/sourceY (tags 7, 8) and TargetX/TargetY (tags 9, 10) are four separate signed ints.
    /// Their tags are consecutive and each key is one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"sourceX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sourceX { get { return _sourceX; } set { _sourceX = value; } }
    private int _sourceY;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"sourceY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sourceY { get { return _sourceY; } set { _sourceY = value; } }
    private int _TargetX;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"TargetX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetX { get { return _TargetX; } set { _TargetX = value; } }
    private int _TargetY;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"TargetY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TargetY { get { return _TargetY; } set { _TargetY = value; } }
    private int _targert_userID;
    /// <summary>
    /// targert_userID and targert_league_id keep the spelling used as their contract Name. Renaming
    /// the C# property is harmless, but the Name string is what schema-based tooling matches.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"targert_userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_userID { get { return _targert_userID; } set { _targert_userID = value; } }
    private int _targert_league_id;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"targert_league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int targert_league_id { get { return _targert_league_id; } set { _targert_league_id = value; } }
    private int _total_time;
    /// <summary>
    /// total_time comes before left_time in tag order here, the reverse of OtherMarchInfo. Both are
    /// required signed ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_time { get { return _total_time; } set { _total_time = value; } }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time { get { return _left_time; } set { _left_time = value; } }
    /// <summary>
    /// Readonly, getter-only list: protobuf-net adds decoded ArmyInfo items to this existing
    /// instance, so deserializing into an object that already holds items appends to them rather
    /// than replacing them. An empty list writes nothing, and each item is written as its own
    /// length-delimited tag-15 entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArmyInfo> _Alist = new global::System.Collections.Generic.List<ArmyInfo>();
    [global::ProtoBuf.ProtoMember(15, Name=@"Alist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyInfo> Alist { get { return _Alist; } }
    /// <summary>
    /// Tags 1–15 fit in a one-byte key, but tag 16 and above need two bytes. From Rlist onward,
    /// every entry of the later fields therefore pays a two-byte key.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CollectRes> _Rlist = new global::System.Collections.Generic.List<CollectRes>();
    [global::ProtoBuf.ProtoMember(16, Name=@"Rlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CollectRes> Rlist { get { return _Rlist; } }
    private readonly global::System.Collections.Generic.List<MarchSpeedInfo> _Speedlist = new global::System.Collections.Generic.List<MarchSpeedInfo>();
    [global::ProtoBuf.ProtoMember(17, Name=@"Speedlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MarchSpeedInfo> Speedlist { get { return _Speedlist; } }
    /// <summary>
    /// Same element type as Rlist but a distinct tag (18), so the two lists stay separate on the
    /// wire and are never merged on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CollectRes> _Mlist = new global::System.Collections.Generic.List<CollectRes>();
    [global::ProtoBuf.ProtoMember(18, Name=@"Mlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CollectRes> Mlist { get { return _Mlist; } }
    /// <summary>
    /// A single optional nested ArmyInfo rather than a repeated field. It stays null when the
    /// sender omits it, so readers must test for null before touching its members.
    /// </summary>
    private ArmyInfo _Wlist = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"Wlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ArmyInfo Wlist { get { return _Wlist; } set { _Wlist = value; } }
    private int _army_weight;
    /// <summary>
    /// army_weight through carry_point (tags 20–28) are required signed ints. Each one is written
    /// even at zero, with a two-byte key since the tags are above 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"army_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int army_weight { get { return _army_weight; } set { _army_weight = value; } }
    private int _res_get_speed;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"res_get_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int res_get_speed { get { return _res_get_speed; } set { _res_get_speed = value; } }
    private int _marching_color;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"marching_color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_color { get { return _marching_color; } set { _marching_color = value; } }
    private int _mass_id;
    /// <summary>
    /// mass_id and hero_id are signed here, but the matching fields in c2s_march_request (mass_id,
    /// hero_id) and c2s_map_march_request (hero_id) are uint. For non-negative values below 2^31
    /// the varint bytes are identical, so a value keeps its number when copied across.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mass_id { get { return _mass_id; } set { _mass_id = value; } }
    private int _hero_id;
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hero_id { get { return _hero_id; } set { _hero_id = value; } }
    private int _face_id;
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"face_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int face_id { get { return _face_id; } set { _face_id = value; } }
    private int _icon_id;
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int icon_id { get { return _icon_id; } set { _icon_id = value; } }
    private int _launch_mass_userId;
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"launch_mass_userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int launch_mass_userId { get { return _launch_mass_userId; } set { _launch_mass_userId = value; } }
    private int _carry_point;
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"carry_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int carry_point { get { return _carry_point; } set { _carry_point = value; } }
    /// <summary>
    /// Repeated MarchRelicInfo entries under tag 29, appended in place on read like the other lists
    /// in this class.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MarchRelicInfo> _relic_list = new global::System.Collections.Generic.List<MarchRelicInfo>();
    [global::ProtoBuf.ProtoMember(29, Name=@"relic_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MarchRelicInfo> relic_list { get { return _relic_list; } }
    private int _captive_hero;
    /// <summary>
    /// Last field, tag 30: its key is (30 &lt;&lt; 3) | 0 = 240, which needs two varint bytes.
    /// Adding new fields must use tags above 30 to avoid clashing with the existing ones.
    /// </summary>
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"captive_hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int captive_hero { get { return _captive_hero; } set { _captive_hero = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Shares city_id, pos_index, config_id, count and op_id with c2s_create_fire_army_trap_request
  /// on the same tags (1–4 and 6) and types. Tag 5 is cost_time here but creat_time in the request,
  /// and error_code is added as tag 7.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_create_fire_army_trap_response")]
  public class s2c_create_fire_army_trap_response : global::ProtoBuf.IExtensible {
    public s2c_create_fire_army_trap_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index { get { return _pos_index; } set { _pos_index = value; } }
    private int _config_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int config_id { get { return _config_id; } set { _config_id = value; } }
    private int _count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count { get { return _count; } set { _count = value; } }
    private int _cost_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cost_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cost_time { get { return _cost_time; } set { _cost_time = value; } }
    private int _op_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"op_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int op_id { get { return _op_id; } set { _op_id = value; } }
    private int _error_code;
    /// <summary>
    /// Required, so a zero code is still written, as the two bytes 0x38 0x00 (key for tag 7, then
    /// value 0).
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Relic entry in a city, listed by s2c_get_city_relic_info_response. relic_id is uint here but
  /// int in RelicInfo and MarchRelicInfo, so copying between them needs a cast.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityRelicInfo")]
  public class CityRelicInfo : global::ProtoBuf.IExtensible {
    public CityRelicInfo() {}
    
    private uint _this_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint this_id { get { return _this_id; } set { _this_id = value; } }
    private uint _relic_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"relic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint relic_id { get { return _relic_id; } set { _relic_id = value; } }
    private int _end_time;
    /// <summary>
    /// Signed int, so negative values are accepted and cost ten bytes on the wire. No range is
    /// enforced by this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int end_time { get { return _end_time; } set { _end_time = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Relic state with grid position and carry progress, nested as RelicInfoDetail.base_info. All
  /// six fields are required ints, and nothing here keeps cur_carry within total_carry.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelicInfo")]
  public class RelicInfo : global::ProtoBuf.IExtensible {
    public RelicInfo() {}
    
    private int _relic_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"relic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int relic_id { get { return _relic_id; } set { _relic_id = value; } }
    private int _relic_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"relic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int relic_level { get { return _relic_level; } set { _relic_level = value; } }
    private int _gridX;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridX { get { return _gridX; } set { _gridX = value; } }
    private int _gridY;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gridY { get { return _gridY; } set { _gridY = value; } }
    private int _total_carry;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"total_carry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_carry { get { return _total_carry; } set { _total_carry = value; } }
    private int _cur_carry;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"cur_carry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_carry { get { return _cur_carry; } set { _cur_carry = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Resource or item entry used by MarchInfo.Rlist and MarchInfo.Mlist and by rlist in both march
  /// requests. All three fields are required, so an entry with rtype 1, rcount 0 and itemid 0 still
  /// encodes to six bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CollectRes")]
  public class CollectRes : global::ProtoBuf.IExtensible {
    public CollectRes() {}
    
    private int _rtype;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rtype { get { return _rtype; } set { _rtype = value; } }
    private int _rcount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rcount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rcount { get { return _rcount; } set { _rcount = value; } }
    private int _itemid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemid { get { return _itemid; } set { _itemid = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Its only field is repeated, so a response with no cities serializes to zero bytes. A reader
  /// then gets an empty, non-null army_list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_AllCity_army_trap_data_response")]
  public class s2c_get_AllCity_army_trap_data_response : global::ProtoBuf.IExtensible {
    public s2c_get_AllCity_army_trap_data_response() {}
    
    private readonly global::System.Collections.Generic.List<AllCity_army_Info> _army_list = new global::System.Collections.Generic.List<AllCity_army_Info>();
    [global::ProtoBuf.ProtoMember(1, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AllCity_army_Info> army_list { get { return _army_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Carries castle_id and march_id as tags 1 and 2, then any number of OtherMarchInfo records
  /// under tag 3. Only the two ids are required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_March_Alarm_Notify")]
  public class s2c_March_Alarm_Notify : global::ProtoBuf.IExtensible {
    public s2c_March_Alarm_Notify() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private uint _march_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id { get { return _march_id; } set { _march_id = value; } }
    private readonly global::System.Collections.Generic.List<OtherMarchInfo> _march_info_list = new global::System.Collections.Generic.List<OtherMarchInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"march_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OtherMarchInfo> march_info_list { get { return _march_info_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Speed entry used in MarchInfo.Speedlist, s2c_map_march_response.Speedlist and
  /// c2s_march_response.Speedlist. Both fields are required signed ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchSpeedInfo")]
  public class MarchSpeedInfo : global::ProtoBuf.IExtensible {
    public MarchSpeedInfo() {}
    
    private int _march_speed;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"march_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int march_speed { get { return _march_speed; } set { _march_speed = value; } }
    private int _march_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int march_time { get { return _march_time; } set { _march_time = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// city_id is a signed int here, unlike the uint city_id fields in the other messages.
  /// trap_InfoGroup (tag 2) and army_InfoGroup (tag 3) hold the same element type under different
  /// tags, so the two groups are kept apart on read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllCity_army_Info")]
  public class AllCity_army_Info : global::ProtoBuf.IExtensible {
    public AllCity_army_Info() {}
    
    private int _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int city_id { get { return _city_id; } set { _city_id = value; } }
    private readonly global::System.Collections.Generic.List<army_num_info> _trap_InfoGroup = new global::System.Collections.Generic.List<army_num_info>();
    [global::ProtoBuf.ProtoMember(2, Name=@"trap_InfoGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<army_num_info> trap_InfoGroup { get { return _trap_InfoGroup; } }
    private readonly global::System.Collections.Generic.List<army_num_info> _army_InfoGroup = new global::System.Collections.Generic.List<army_num_info>();
    [global::ProtoBuf.ProtoMember(3, Name=@"army_InfoGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<army_num_info> army_InfoGroup { get { return _army_InfoGroup; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Unlike most responses here, error_code is tag 1 and city_id tag 2. operate_type is tag 5 here
  /// but tag 4 in c2s_treat_army_request, so they line up by name, not by tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_treat_army_response")]
  public class s2c_treat_army_response : global::ProtoBuf.IExtensible {
    public s2c_treat_army_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index { get { return _pos_index; } set { _pos_index = value; } }
    private int _treat_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"treat_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int treat_time { get { return _treat_time; } set { _treat_time = value; } }
    private int _operate_type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int operate_type { get { return _operate_type; } set { _operate_type = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Single repeated field under tag 1, appended in place on read. When empty, the response encodes
  /// to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_relic_legend_info_response")]
  public class s2c_relic_legend_info_response : global::ProtoBuf.IExtensible {
    public s2c_relic_legend_info_response() {}
    
    private readonly global::System.Collections.Generic.List<LegendInfo> _leaged_list = new global::System.Collections.Generic.List<LegendInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"leaged_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LegendInfo> leaged_list { get { return _leaged_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Its only field is an optional MarchInfo. When the sender leaves it out the message is empty on
  /// the wire and marching_info reads back as null, so handlers must null-check it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marchinging_speedup_notify")]
  public class s2c_marchinging_speedup_notify : global::ProtoBuf.IExtensible {
    public s2c_marchinging_speedup_notify() {}
    
    private MarchInfo _marching_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchInfo marching_info { get { return _marching_info; } set { _marching_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Same layout as the related-event and plain event notifies: an optional MarchInfo (tag 1), a
  /// required march_event int (tag 2) and a required castle_id uint (tag 3). Bytes from any of the
  /// three parse field for field into the others.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marchinging_self_event_notify")]
  public class s2c_marchinging_self_event_notify : global::ProtoBuf.IExtensible {
    public s2c_marchinging_self_event_notify() {}
    
    private MarchInfo _marching_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchInfo marching_info { get { return _marching_info; } set { _marching_info = value; } }
    private int _march_event;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int march_event { get { return _march_event; } set { _march_event = value; } }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Identical field tags and types to s2c_marchinging_self_event_notify. Only the contract Name
  /// differs, so the message type must be known before decoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marchinging_related_event_notify")]
  public class s2c_marchinging_related_event_notify : global::ProtoBuf.IExtensible {
    public s2c_marchinging_related_event_notify() {}
    
    private MarchInfo _marching_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchInfo marching_info { get { return _marching_info; } set { _marching_info = value; } }
    private int _march_event;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int march_event { get { return _march_event; } set { _march_event = value; } }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Third type with the same three-field layout. The nested MarchInfo may still be null even
  /// though march_event and castle_id are always written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marchinging_event_notify")]
  public class s2c_marchinging_event_notify : global::ProtoBuf.IExtensible {
    public s2c_marchinging_event_notify() {}
    
    private MarchInfo _marching_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchInfo marching_info { get { return _marching_info; } set { _marching_info = value; } }
    private int _march_event;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int march_event { get { return _march_event; } set { _march_event = value; } }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// castle_id (tag 1) and an optional MarchInfo (tag 2) match s2c_marching_return_notify exactly.
  /// This type adds a required error_code as tag 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marching_return_response")]
  public class s2c_marching_return_response : global::ProtoBuf.IExtensible {
    public s2c_marching_return_response() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private MarchInfo _marching_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchInfo marching_info { get { return _marching_info; } set { _marching_info = value; } }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Same first two tags as s2c_marching_return_response but without error_code. marching_info is
  /// null when omitted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marching_return_notify")]
  public class s2c_marching_return_notify : global::ProtoBuf.IExtensible {
    public s2c_marching_return_notify() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private MarchInfo _marching_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchInfo marching_info { get { return _marching_info; } set { _marching_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Wraps one optional nested ManyPointInfo under tag 1, which reads back as null when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_marching_disappear_notify")]
  public class s2c_marching_disappear_notify : global::ProtoBuf.IExtensible {
    public s2c_marching_disappear_notify() {}
    
    private ManyPointInfo _map_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ManyPointInfo map_info { get { return _map_info; } set { _map_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// march_type is a plain int here, not MarchType. reserve is an optional string that is omitted
  /// when empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_march_arrive_ntf")]
  public class s2c_march_arrive_ntf : global::ProtoBuf.IExtensible {
    public s2c_march_arrive_ntf() {}
    
    private int _march_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int march_type { get { return _march_type; } set { _march_type = value; } }
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve { get { return _reserve; } set { _reserve = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Tags 1–6 have the same numbers and types as c2s_march_response. Tag 7 reserve exists only here
  /// and is omitted when empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_map_march_response")]
  public class s2c_map_march_response : global::ProtoBuf.IExtensible {
    public s2c_map_march_response() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private uint _marching_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint marching_id { get { return _marching_id; } set { _marching_id = value; } }
    private int _marching_left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marching_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_left_time { get { return _marching_left_time; } set { _marching_left_time = value; } }
    /// <summary>
    /// Readonly list appended in place on read. A response carrying no speed entries writes nothing
    /// for tag 4.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MarchSpeedInfo> _Speedlist = new global::System.Collections.Generic.List<MarchSpeedInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"Speedlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MarchSpeedInfo> Speedlist { get { return _Speedlist; } }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    private int _marching_color;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"marching_color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_color { get { return _marching_color; } set { _marching_color = value; } }
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve { get { return _reserve; } set { _reserve = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Uses error_id as tag 1, where most other responses use error_code. It is followed by an
  /// optional MarchInfo that is null when not sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_goon_march_Response")]
  public class s2c_goon_march_Response : global::ProtoBuf.IExtensible {
    public s2c_goon_march_Response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    private MarchInfo _marching_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchInfo marching_info { get { return _marching_info; } set { _marching_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// hospital_cap, cur_hurt_num and max_hospital_cap are independent required ints. Nothing here
  /// enforces cur_hurt_num ≤ hospital_cap ≤ max_hospital_cap, so a reader should not assume that
  /// order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_hospital_data_response")]
  public class s2c_get_hospital_data_response : global::ProtoBuf.IExtensible {
    public s2c_get_hospital_data_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index { get { return _pos_index; } set { _pos_index = value; } }
    private int _hospital_cap;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hospital_cap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hospital_cap { get { return _hospital_cap; } set { _hospital_cap = value; } }
    private int _cur_hurt_num;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cur_hurt_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_hurt_num { get { return _cur_hurt_num; } set { _cur_hurt_num = value; } }
    private int _max_hospital_cap;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"max_hospital_cap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_hospital_cap { get { return _max_hospital_cap; } set { _max_hospital_cap = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// pos_list (tag 2) and disapper_list (tag 3) both hold RelicPosInfo but stay separate lists.
  /// Either may be empty, in which case it writes nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_city_relic_worship_response")]
  public class s2c_get_city_relic_worship_response : global::ProtoBuf.IExtensible {
    public s2c_get_city_relic_worship_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private readonly global::System.Collections.Generic.List<RelicPosInfo> _pos_list = new global::System.Collections.Generic.List<RelicPosInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pos_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RelicPosInfo> pos_list { get { return _pos_list; } }
    private readonly global::System.Collections.Generic.List<RelicPosInfo> _disapper_list = new global::System.Collections.Generic.List<RelicPosInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"disapper_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RelicPosInfo> disapper_list { get { return _disapper_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Holds a uint city_id and repeated CityRelicInfo entries. Each entry is length-delimited under
  /// tag 2 and appended to the existing list on read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_city_relic_info_response")]
  public class s2c_get_city_relic_info_response : global::ProtoBuf.IExtensible {
    public s2c_get_city_relic_info_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private readonly global::System.Collections.Generic.List<CityRelicInfo> _relic_list = new global::System.Collections.Generic.List<CityRelicInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"relic_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityRelicInfo> relic_list { get { return _relic_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// oper_type uses the internal_operate_type type under tag 2 with TwosComplement. army_list
  /// reuses army_num_info, and time_speed and expend_speed are required ints. reserve is omitted
  /// when empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_army_trap_data_response")]
  public class s2c_get_army_trap_data_response : global::ProtoBuf.IExtensible {
    public s2c_get_army_trap_data_response() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private internal_operate_type _oper_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"oper_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public internal_operate_type oper_type { get { return _oper_type; } set { _oper_type = value; } }
    private readonly global::System.Collections.Generic.List<army_num_info> _army_list = new global::System.Collections.Generic.List<army_num_info>();
    [global::ProtoBuf.ProtoMember(3, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<army_num_info> army_list { get { return _army_list; } }
    private int _time_speed;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"time_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time_speed { get { return _time_speed; } set { _time_speed = value; } }
    private int _expend_speed;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"expend_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int expend_speed { get { return _expend_speed; } set { _expend_speed = value; } }
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve { get { return _reserve; } set { _reserve = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Only a repeated list of PlayerAidArmy, so an empty answer encodes to zero bytes and reads back
  /// as an empty list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_aid_army_response")]
  public class s2c_get_aid_army_response : global::ProtoBuf.IExtensible {
    public s2c_get_aid_army_response() {}
    
    private readonly global::System.Collections.Generic.List<PlayerAidArmy> _player_aid_list = new global::System.Collections.Generic.List<PlayerAidArmy>();
    [global::ProtoBuf.ProtoMember(1, Name=@"player_aid_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PlayerAidArmy> player_aid_list { get { return _player_aid_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// error_id, castle_id and left_cap are required. local is an optional nested LocalInfo that
  /// reads back as null when absent, and reserve is omitted when empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_check_aid_army_response")]
  public class s2c_check_aid_army_response : global::ProtoBuf.IExtensible {
    public s2c_check_aid_army_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private int _left_cap;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"left_cap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_cap { get { return _left_cap; } set { _left_cap = value; } }
    private LocalInfo _local = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"local", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public LocalInfo local { get { return _local; } set { _local = value; } }
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve { get { return _reserve; } set { _reserve = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Mirrors c2s_change_relic_request by carrying city_id and a RelicPosInfo pos_list, with
  /// error_code placed first as tag 1, so city_id is tag 2 here but tag 1 in the request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_relic_response")]
  public class s2c_change_relic_response : global::ProtoBuf.IExtensible {
    public s2c_change_relic_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private readonly global::System.Collections.Generic.List<RelicPosInfo> _pos_list = new global::System.Collections.Generic.List<RelicPosInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"pos_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RelicPosInfo> pos_list { get { return _pos_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Single required error_code. A zero code still encodes as the two bytes 0x08 0x00, and a code
  /// of 300 as 0x08 0xAC 0x02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_aid_army_call_back_response")]
  public class s2c_aid_army_call_back_response : global::ProtoBuf.IExtensible {
    public s2c_aid_army_call_back_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Same one-field layout as s2c_aid_army_call_back_response, so the two are told apart only by
  /// the message type the caller expects.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_aid_army_all_repatriate_response")]
  public class s2c_aid_army_all_repatriate_response : global::ProtoBuf.IExtensible {
    public s2c_aid_army_all_repatriate_response() {}
    
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// error_id and march_id are required. spy_info is an optional string that is skipped when empty,
  /// so an empty result and a missing one read back the same.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_March_Spy_Info_Response")]
  public class s2c_March_Spy_Info_Response : global::ProtoBuf.IExtensible {
    public s2c_March_Spy_Info_Response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    private uint _march_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id { get { return _march_id; } set { _march_id = value; } }
    private string _spy_info = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"spy_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string spy_info { get { return _spy_info; } set { _spy_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Returns the castle_id, any number of MarchInfo records and an int type. The request sends type
  /// as uint. For values from 0 to int.MaxValue the varint bytes are identical, so the number is
  /// carried across unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_March_Info_Response")]
  public class s2c_March_Info_Response : global::ProtoBuf.IExtensible {
    public s2c_March_Info_Response() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private readonly global::System.Collections.Generic.List<MarchInfo> _marching_info = new global::System.Collections.Generic.List<MarchInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"marching_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MarchInfo> marching_info { get { return _marching_info; } }
    private int _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Carries a march_id with a new left_time. Both are required, so each message is at least four
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_March_Change_Alarm_Notify")]
  public class s2c_March_Change_Alarm_Notify : global::ProtoBuf.IExtensible {
    public s2c_March_Change_Alarm_Notify() {}
    
    private uint _march_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id { get { return _march_id; } set { _march_id = value; } }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time { get { return _left_time; } set { _left_time = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// city_id, pos_index and operate_type are required. hurt_list holds repeated HurtInfo entries
  /// and may be empty, in which case only the three scalars are written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_treat_army_request")]
  public class c2s_treat_army_request : global::ProtoBuf.IExtensible {
    public c2s_treat_army_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index { get { return _pos_index; } set { _pos_index = value; } }
    private readonly global::System.Collections.Generic.List<HurtInfo> _hurt_list = new global::System.Collections.Generic.List<HurtInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"hurt_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HurtInfo> hurt_list { get { return _hurt_list; } }
    private int _operate_type;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int operate_type { get { return _operate_type; } set { _operate_type = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Declares no fields, so every instance serializes to zero bytes. The request is distinguished
  /// only by its message type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_relic_legend_info_request")]
  public class c2s_relic_legend_info_request : global::ProtoBuf.IExtensible {
    public c2s_relic_legend_info_request() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Identifies a march by castle_id (tag 1) and marching_id (tag 2). Both are required uints and
  /// always written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_marching_return_request")]
  public class c2s_marching_return_request : global::ProtoBuf.IExtensible {
    public c2s_marching_return_request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private uint _marching_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint marching_id { get { return _marching_id; } set { _marching_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Same tags 1–6 and types as s2c_map_march_response, minus the optional reserve field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_march_response")]
  public class c2s_march_response : global::ProtoBuf.IExtensible {
    public c2s_march_response() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private uint _marching_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marching_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint marching_id { get { return _marching_id; } set { _marching_id = value; } }
    private int _marching_left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marching_left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_left_time { get { return _marching_left_time; } set { _marching_left_time = value; } }
    private readonly global::System.Collections.Generic.List<MarchSpeedInfo> _Speedlist = new global::System.Collections.Generic.List<MarchSpeedInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"Speedlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MarchSpeedInfo> Speedlist { get { return _Speedlist; } }
    private int _error_code;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code { get { return _error_code; } set { _error_code = value; } }
    private int _marching_color;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"marching_color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int marching_color { get { return _marching_color; } set { _marching_color = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Tags 1–7 match c2s_map_march_request in number and type. Tag 8 is mass_id here but target_id
  /// there, both uint, so bytes for one would decode with tag 8 landing in the other's field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_march_request")]
  public class c2s_march_request : global::ProtoBuf.IExtensible {
    public c2s_march_request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x { get { return _target_grid_x; } set { _target_grid_x = value; } }
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y { get { return _target_grid_y; } set { _target_grid_y = value; } }
    private readonly global::System.Collections.Generic.List<ArmyInfo> _army_list = new global::System.Collections.Generic.List<ArmyInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyInfo> army_list { get { return _army_list; } }
    private uint _hero_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hero_id { get { return _hero_id; } set { _hero_id = value; } }
    private MarchType _march_type;
    /// <summary>
    /// Typed as MarchType with EnumPassthru, so values other than 25 and 44 still round-trip. An
    /// unset property writes 0 because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MarchType march_type { get { return _march_type; } set { _march_type = value; } }
    private readonly global::System.Collections.Generic.List<CollectRes> _rlist = new global::System.Collections.Generic.List<CollectRes>();
    [global::ProtoBuf.ProtoMember(7, Name=@"rlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CollectRes> rlist { get { return _rlist; } }
    private uint _mass_id;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mass_id { get { return _mass_id; } set { _mass_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Extends the c2s_march_request layout with target_id (tag 8) and an optional reserve string
  /// (tag 9) that is skipped when empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_map_march_request")]
  public class c2s_map_march_request : global::ProtoBuf.IExtensible {
    public c2s_map_march_request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private int _target_grid_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_x { get { return _target_grid_x; } set { _target_grid_x = value; } }
    private int _target_grid_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_grid_y { get { return _target_grid_y; } set { _target_grid_y = value; } }
    private readonly global::System.Collections.Generic.List<ArmyInfo> _army_list = new global::System.Collections.Generic.List<ArmyInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyInfo> army_list { get { return _army_list; } }
    private uint _hero_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hero_id { get { return _hero_id; } set { _hero_id = value; } }
    private MarchType _march_type;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MarchType march_type { get { return _march_type; } set { _march_type = value; } }
    private readonly global::System.Collections.Generic.List<CollectRes> _rlist = new global::System.Collections.Generic.List<CollectRes>();
    [global::ProtoBuf.ProtoMember(7, Name=@"rlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CollectRes> rlist { get { return _rlist; } }
    private uint _target_id;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint target_id { get { return _target_id; } set { _target_id = value; } }
    private string _reserve = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reserve { get { return _reserve; } set { _reserve = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// One required uint castle_id. A castle_id of 0 still encodes as two bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_aid_army_request")]
  public class c2s_get_aid_army_request : global::ProtoBuf.IExtensible {
    public c2s_get_aid_army_request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// user_id is a 64-bit unsigned value, so any ulong id fits, and the largest take ten varint
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_AllCity_army_trap_data_request")]
  public class c2s_get_AllCity_army_trap_data_request : global::ProtoBuf.IExtensible {
    public c2s_get_AllCity_army_trap_data_request() {}
    
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong user_id { get { return _user_id; } set { _user_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// creat_time (tag 5) is the only field whose name differs from the matching response. All six
  /// fields are required signed or unsigned ints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_create_fire_army_trap_request")]
  public class c2s_create_fire_army_trap_request : global::ProtoBuf.IExtensible {
    public c2s_create_fire_army_trap_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private int _pos_index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int pos_index { get { return _pos_index; } set { _pos_index = value; } }
    private int _config_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int config_id { get { return _config_id; } set { _config_id = value; } }
    private int _count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count { get { return _count; } set { _count = value; } }
    private int _creat_time;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"creat_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int creat_time { get { return _creat_time; } set { _creat_time = value; } }
    private int _op_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"op_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int op_id { get { return _op_id; } set { _op_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Single required castle_id, with the same layout as c2s_get_aid_army_request and
  /// c2s_aid_army_all_repatriate_request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_check_aid_army_request")]
  public class c2s_check_aid_army_request : global::ProtoBuf.IExtensible {
    public c2s_check_aid_army_request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Sends city_id with a RelicPosInfo pos_list. An empty list writes only the city_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_change_relic_request")]
  public class c2s_change_relic_request : global::ProtoBuf.IExtensible {
    public c2s_change_relic_request() {}
    
    private uint _city_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint city_id { get { return _city_id; } set { _city_id = value; } }
    private readonly global::System.Collections.Generic.List<RelicPosInfo> _pos_list = new global::System.Collections.Generic.List<RelicPosInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"pos_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RelicPosInfo> pos_list { get { return _pos_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// role_id and target_id are signed ints, unlike the uint ids used by most other requests here.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_aid_army_call_back_request")]
  public class c2s_aid_army_call_back_request : global::ProtoBuf.IExtensible {
    public c2s_aid_army_call_back_request() {}
    
    private int _role_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int role_id { get { return _role_id; } set { _role_id = value; } }
    private int _target_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int target_id { get { return _target_id; } set { _target_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// One required uint castle_id, which is written even when zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_aid_army_all_repatriate_request")]
  public class c2s_aid_army_all_repatriate_request : global::ProtoBuf.IExtensible {
    public c2s_aid_army_all_repatriate_request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Puts march_id at tag 1 and castle_id at tag 2, the reverse of s2c_March_Alarm_Notify's order,
  /// so the two must not be decoded as one another.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_March_Spy_Info_Request")]
  public class c2s_March_Spy_Info_Request : global::ProtoBuf.IExtensible {
    public c2s_March_Spy_Info_Request() {}
    
    private uint _march_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"march_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint march_id { get { return _march_id; } set { _march_id = value; } }
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// type is uint here while s2c_March_Info_Response.type is int. The bytes agree for values up to
  /// int.MaxValue.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_March_Info_Request")]
  public class c2s_March_Info_Request : global::ProtoBuf.IExtensible {
    public c2s_March_Info_Request() {}
    
    private uint _castle_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
    private uint _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type { get { return _type; } set { _type = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Holds two optional nested messages, base_info as a RelicInfo and carry_info as a
  /// CarryRelicInfo. Either may be null after reading, and an instance with both null encodes to
  /// zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelicInfoDetail")]
  public class RelicInfoDetail : global::ProtoBuf.IExtensible {
    public RelicInfoDetail() {}
    
    private RelicInfo _base_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RelicInfo base_info { get { return _base_info; } set { _base_info = value; } }
    private CarryRelicInfo _carry_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"carry_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CarryRelicInfo carry_info { get { return _carry_info; } set { _carry_info = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// player_name is optional and skipped when empty, while player_rank and arrived_time are
  /// required. aid_list holds repeated AidArmyInfo entries appended in place on read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerAidArmy")]
  public class PlayerAidArmy : global::ProtoBuf.IExtensible {
    public PlayerAidArmy() {}
    
    private string _player_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string player_name { get { return _player_name; } set { _player_name = value; } }
    private int _player_rank;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_rank { get { return _player_rank; } set { _player_rank = value; } }
    private int _arrived_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"arrived_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int arrived_time { get { return _arrived_time; } set { _arrived_time = value; } }
    private readonly global::System.Collections.Generic.List<AidArmyInfo> _aid_list = new global::System.Collections.Generic.List<AidArmyInfo>();
    [global::ProtoBuf.ProtoMember(4, Name=@"aid_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AidArmyInfo> aid_list { get { return _aid_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Relic reference used by MarchInfo.relic_list: a uint this_id plus signed relic_id and
  /// relic_level, all required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchRelicInfo")]
  public class MarchRelicInfo : global::ProtoBuf.IExtensible {
    public MarchRelicInfo() {}
    
    private uint _this_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint this_id { get { return _this_id; } set { _this_id = value; } }
    private int _relic_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"relic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int relic_id { get { return _relic_id; } set { _relic_id = value; } }
    private int _relic_level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"relic_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int relic_level { get { return _relic_level; } set { _relic_level = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Wraps a single repeated ArmyInfo list, so an empty instance encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ManyArmy")]
  public class ManyArmy : global::ProtoBuf.IExtensible {
    public ManyArmy() {}
    
    private readonly global::System.Collections.Generic.List<ArmyInfo> _army_list = new global::System.Collections.Generic.List<ArmyInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ArmyInfo> army_list { get { return _army_list; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// player_id and hand_speed are 64-bit unsigned, while the other numbers are signed ints.
  /// player_name and league_tag are optional strings omitted when empty, and tatol_time keeps its
  /// contract Name as written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CarryRelicInfo")]
  public class CarryRelicInfo : global::ProtoBuf.IExtensible {
    public CarryRelicInfo() {}
    
    private ulong _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong player_id { get { return _player_id; } set { _player_id = value; } }
    private int _player_icon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_icon { get { return _player_icon; } set { _player_icon = value; } }
    private int _player_level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_level { get { return _player_level; } set { _player_level = value; } }
    private int _player_power;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"player_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_power { get { return _player_power; } set { _player_power = value; } }
    private string _player_name = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string player_name { get { return _player_name; } set { _player_name = value; } }
    private int _league_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int league_id { get { return _league_id; } set { _league_id = value; } }
    private string _league_tag = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string league_tag { get { return _league_tag; } set { _league_tag = value; } }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int left_time { get { return _left_time; } set { _left_time = value; } }
    private int _tatol_time;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"tatol_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tatol_time { get { return _tatol_time; } set { _tatol_time = value; } }
    private ulong _hand_speed;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hand_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong hand_speed { get { return _hand_speed; } set { _hand_speed = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Pair of required signed ints, aid_id and aid_count. With both at zero the entry still costs
  /// four bytes, plus two more for the key and length inside PlayerAidArmy.aid_list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AidArmyInfo")]
  public class AidArmyInfo : global::ProtoBuf.IExtensible {
    public AidArmyInfo() {}
    
    private int _aid_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"aid_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aid_id { get { return _aid_id; } set { _aid_id = value; } }
    private int _aid_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"aid_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int aid_count { get { return _aid_count; } set { _aid_count = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
}
