/*
 * Defines protobuf-net data contracts for chat, friend lists, announcements, mail and fight
 * reports, with no behaviour beyond getters and setters. Each class keeps private fields behind
 * properties, and the ProtoMember tag numbers, IsRequired flags and DefaultValue attributes
 * together fix what goes on the wire. Messages nest: ChatRecord embeds ChatRoleInfo, s2c_chat_ntf
 * embeds a ChatRecord and a role_show_info_pb, ManyRoleShowInfo wraps a list of role_show_info_pb,
 * and the mail responses carry lists or single instances of MailData, MailDataEx, TypeMailInfo or
 * Placard. Every class returns null from GetExtensionObject, so fields with unknown tags are not
 * kept.
 */
using System;
using System.Collections.Generic;
namespace proto.new_message
{
  /// <summary>
  /// Describes the speaking role inside a chat record and travels as a length-prefixed sub-message
  /// inside ChatRecord.role. The serializer matches properties by tag number, not by declaration
  /// order, so league_flag (tag 5) sitting between tags 2 and 3 has no effect on the bytes. The
  /// required numeric tags are written even when 0; the optional tags 5 to 7 are skipped while they
  /// equal their defaults.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatRoleInfo")]
  public class ChatRoleInfo : global::ProtoBuf.IExtensible
  {
    private uint _role_id;
    /// <summary>
    /// Has no initializer, so a fresh instance holds null here, whereas league_flag and tile start
    /// as empty strings.
    /// </summary>
    private string _role_name;
    /// <summary>
    /// This initializer must stay equal to the DefaultValueAttribute on league_flag. The serializer
    /// omits the field when it equals "", and a reader that receives no tag 5 keeps the
    /// initializer, so a mismatch would turn an empty flag into a different value after a round
    /// trip.
    /// </summary>
    private string _league_flag = string.Empty;
    private int _headIcon;
    
    private string _tile = string.Empty;
    
    private uint _vip_level;
    private int _vip_active;
    public ChatRoleInfo() {}
    
    /// <summary>
    /// Written as key byte 0x08 (field 1 shifted left by 3, wire type 0 for varint) followed by 1
    /// to 5 bytes of value, for example 300 becomes AC 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string role_name
    {
      get { return _role_name; }
      set { _role_name = value; }
    }
    /// <summary>
    /// Carries tag 5, so its key byte is 0x2A (5 &lt;&lt; 3 | 2, length-delimited), followed by a
    /// length and the UTF-8 bytes; when the value is "" nothing at all is written for it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string league_flag
    {
      get {return _league_flag; }
      set {_league_flag = value; }
    }
    /// <summary>
    /// With TwosComplement a negative int is sign-extended to 64 bits before varint encoding, so -1
    /// costs 10 bytes while 0 to 127 cost one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"headIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int headIcon
    {
      get { return _headIcon; }
      set { _headIcon = value; }
    }
    /// <summary>
    /// Follows the same rule as league_flag: the "" initializer and the "" default must agree, and
    /// an empty title is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tile", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string tile
    {
      get { return _tile; }
      set { _tile = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }
    /// <summary>
    /// A value of 0 is not written, and a reader that finds no tag 7 leaves the field at 0, so a
    /// sent 0 and a missing field look identical to the receiver.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vip_active", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vip_active
    {
      get { return _vip_active; }
      set { _vip_active = value; }
    }
    /// <summary>
    /// Returning null gives the instance nowhere to store fields with unrecognised tags, so they
    /// are skipped on read and lost if the object is serialized again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// One chat entry. It is the element type of s2c_chat_history_response.chat_record and the
  /// required payload of s2c_chat_ntf. Tags 1, 3, 4 and 5 are required, and only the sender block
  /// at tag 2 is optional.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatRecord")]
  public class ChatRecord : global::ProtoBuf.IExtensible
  {
    private uint _chatType;
    /// <summary>
    /// Starts null, and the property's DefaultValue is null as well. While it is null, tag 2 is
    /// left out, so a record can travel without sender details, and readers must check role for
    /// null before reading its fields.
    /// </summary>
    private ChatRoleInfo _role = null;
    
    private uint _chat_index;
    private uint _timeStamp;
    private string _chatContent;
    public ChatRecord() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chatType
    {
      get { return _chatType; }
      set { _chatType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ChatRoleInfo role
    {
      get { return _role; }
      set { _role = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chat_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chat_index
    {
      get { return _chat_index; }
      set { _chat_index = value; }
    }
    /// <summary>
    /// An unsigned 32-bit value, so it tops out at 4294967295; assigning a long needs an explicit
    /// cast that keeps only the low 32 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"timeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint timeStamp
    {
      get { return _timeStamp; }
      set { _timeStamp = value; }
    }
    /// <summary>
    /// A required string with no initializer, so a new record holds null here until it is assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chatContent
    {
      get { return _chatContent; }
      set { _chatContent = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Player summary embedded by s2c_chat_ntf.reiever, ManyRoleShowInfo.roleInfo,
  /// s2c_Add_Friend_Response.friend, s2c_Friend_State_Ntf.friend and s2c_New_Friend_Ntf.friend.
  /// Tags 1 to 8 are required and always written for the numeric fields; only reverse at tag 9 is
  /// optional.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"role_show_info_pb")]
  public class role_show_info_pb : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A signed 64-bit value, while ChatRoleInfo.role_id and c2s_chat_request.role_id are uint.
    /// Copying this into one of those needs an explicit cast that keeps the low 32 bits, so
    /// 4294967297 becomes 1 and -1 becomes 4294967295.
    /// </summary>
    private long _roleid;
    /// <summary>
    /// player_name, league_name and league_tag have no initializers and start null, unlike reverse.
    /// </summary>
    private string _player_name;
    private int _player_icon;
    private string _league_name;
    private string _league_tag;
    
    private int _vip_level;
    
    private int _privilege_level;
    
    private int _online;
    /// <summary>
    /// The "" initializer matches the DefaultValue on tag 9, so an untouched instance sends no
    /// reverse field and a reader without tag 9 gets "".
    /// </summary>
    private string _reverse = string.Empty;
    public role_show_info_pb() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleid
    {
      get { return _roleid; }
      set { _roleid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"player_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int player_icon
    {
      get { return _player_icon; }
      set { _player_icon = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_name
    {
      get { return _league_name; }
      set { _league_name = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string league_tag
    {
      get { return _league_tag; }
      set { _league_tag = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"privilege_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int privilege_level
    {
      get { return _privilege_level; }
      set { _privilege_level = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int online
    {
      get { return _online; }
      set { _online = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reverse
    {
      get { return _reverse; }
      set { _reverse = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [Serializable, global::ProtoBuf.ProtoContract(Name=@"ManyRoleShowInfo")]
  public class ManyRoleShowInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly, so the list instance is never replaced, only filled. Each element is written as
    /// its own tag-1 sub-message, in list order, and an empty list writes nothing. On read, decoded
    /// entries are added to this same list, so clear it before reusing an instance or old and new
    /// entries mix.
    /// </summary>
    private readonly System.Collections.Generic.List<role_show_info_pb> _roleInfo = new System.Collections.Generic.List<role_show_info_pb>();
    public ManyRoleShowInfo() {}
    
    [global::ProtoBuf.ProtoMember(1, Name=@"roleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<role_show_info_pb> roleInfo
    {
      get { return _roleInfo; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Required tags are chatType, index and chatContent (1, 2 and 5). role_id and role_name are
  /// optional and drop out when they hold 0 or "".
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_chat_request")]
  public class c2s_chat_request : global::ProtoBuf.IExtensible
  {
    private uint _chatType;
    private uint _index;
    /// <summary>
    /// DefaultValue(default(uint)) means 0, so a role_id of 0 is never put on the wire and the
    /// receiver reads 0 whether it was sent or not.
    /// </summary>
    private uint _role_id;
    private string _chatContent;
    /// <summary>
    /// Kept equal to the DefaultValue of "" on tag 4, so an unset name is not transmitted.
    /// </summary>
    private string _role_name = string.Empty;
    public c2s_chat_request() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chatType
    {
      get { return _chatType; }
      set { _chatType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    public uint role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string role_name
    {
      get { return _role_name; }
      set { _role_name = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"chatContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string chatContent
    {
      get { return _chatContent; }
      set { _chatContent = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// All three fields are required uints, so even a reply whose error_id is 0 still carries the key
  /// 0x10 and a zero byte for it.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_chat_response")]
  public class s2c_chat_response : global::ProtoBuf.IExtensible
  {
    private uint _index;
    private uint _error_id;
    private uint _timeStamp;
    public s2c_chat_response() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"timeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint timeStamp
    {
      get { return _timeStamp; }
      set { _timeStamp = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Wraps one ChatRecord at tag 1 and an optional role_show_info_pb at tag 2. That gives two
  /// levels of nesting, since the ChatRecord may itself hold a ChatRoleInfo, each level
  /// length-prefixed inside its parent.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_chat_ntf")]
  public class s2c_chat_ntf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no initializer, so a new notification holds null until it is assigned, and a decoded
    /// message lacking tag 1 also leaves it null.
    /// </summary>
    private ChatRecord _chat_record;
    /// <summary>
    /// Null by default with a matching DefaultValue(null), so the receiver block is sent only after
    /// something assigns it.
    /// </summary>
    private role_show_info_pb _reiever = null;
    
    public s2c_chat_ntf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chat_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ChatRecord chat_record
    {
      get { return _chat_record; }
      set { _chat_record = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reiever", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public role_show_info_pb reiever
    {
      get { return _reiever; }
      set { _reiever = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Three required fields, written even when they are 0.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_chat_history_request")]
  public class c2s_chat_history_request : global::ProtoBuf.IExtensible
  {
    private uint _chatType;
    private uint _last_index;
    private int _count;
    public c2s_chat_history_request() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chatType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chatType
    {
      get { return _chatType; }
      set { _chatType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"last_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint last_index
    {
      get { return _last_index; }
      set { _last_index = value; }
    }
    /// <summary>
    /// A signed int, so a negative count is encoded as a 10-byte varint rather than failing; any
    /// range check has to happen in the code that fills or reads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_chat_history_response")]
  public class s2c_chat_history_response : global::ProtoBuf.IExtensible
  {
    private uint _error_id;
    /// <summary>
    /// Readonly list filled by Add. Entries are written as repeated tag-2 sub-messages after
    /// error_id, and a reader rebuilds them in the same order they were added before sending. With
    /// zero records only error_id is sent.
    /// </summary>
    private readonly System.Collections.Generic.List<ChatRecord> _chat_record = new System.Collections.Generic.List<ChatRecord>();
    public s2c_chat_history_response() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"chat_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<ChatRecord> chat_record
    {
      get { return _chat_record; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// content, speed, times and interval are all required, so the three ints are always present even
  /// when 0; reverce at tag 5 is the only optional field.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_system_announcement_ntf")]
  public class s2c_system_announcement_ntf : global::ProtoBuf.IExtensible
  {
    private string _content;
    private int _speed;
    private int _times;
    private int _interval;
    
    /// <summary>
    /// Spelled differently from the reverse fields elsewhere. Only tag 5 reaches the wire, so the
    /// spelling matters just to code that names the member, and the "" initializer has to stay
    /// equal to its DefaultValue.
    /// </summary>
    private string _reverce = string.Empty;
    public s2c_system_announcement_ntf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"interval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int interval
    {
      get { return _interval; }
      set { _interval = value; }
    }
    
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    public string reverce
    {
      get { return _reverce; }
      set { _reverce = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// The single field is required, so even type 0 produces two bytes, 08 00, rather than an empty
  /// message.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_FriendList_Request")]
  public class c2s_FriendList_Request : global::ProtoBuf.IExtensible
  {
    private int _type;
    public c2s_FriendList_Request() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Both lists are optional wrappers that stay null when their tag is absent, so a reply can carry
  /// either, both or neither. A present but empty ManyRoleShowInfo arrives as a non-null wrapper
  /// with an empty roleInfo list, which the reader has to tell apart from null.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_FriendList_Response")]
  public class s2c_FriendList_Response : global::ProtoBuf.IExtensible
  {
    private int _type;
    private ManyRoleShowInfo _friend_list = null;
    private ManyRoleShowInfo _allow_list = null;
    public s2c_FriendList_Response() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friend_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ManyRoleShowInfo friend_list
    {
      get { return _friend_list; }
      set { _friend_list = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"allow_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public ManyRoleShowInfo allow_list
    {
      get { return _allow_list; }
      set { _allow_list = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Both fields are required; roleid is a signed 64-bit varint, so a negative id costs 10 bytes on
  /// the wire.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Add_Friend_Request")]
  public class c2s_Add_Friend_Request : global::ProtoBuf.IExtensible
  {
    private int _type;
    private long _roleid;
    public c2s_Add_Friend_Request() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleid
    {
      get { return _roleid; }
      set { _roleid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// error_id, type and roleid are always written, and friend at tag 4 is sent only when non-null,
  /// so readers must check friend for null before use.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Add_Friend_Response")]
  public class s2c_Add_Friend_Response : global::ProtoBuf.IExtensible
  {
    private uint _error_id;
    private int _type;
    private long _roleid;
    /// <summary>
    /// Starts null, matching its DefaultValue(null), so tag 4 is absent unless assigned.
    /// </summary>
    private role_show_info_pb _friend = null;
    public s2c_Add_Friend_Response() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleid
    {
      get { return _roleid; }
      set { _roleid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public role_show_info_pb friend
    {
      get { return _friend; }
      set { _friend = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Same layout as c2s_Add_Friend_Request, tag for tag (type 1, roleid 2), so the bytes of the two
  /// are indistinguishable; only the surrounding message type tells them apart.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Del_Friend_Request")]
  public class c2s_Del_Friend_Request : global::ProtoBuf.IExtensible
  {
    private int _type;
    private long _roleid;
    public c2s_Del_Friend_Request() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleid
    {
      get { return _roleid; }
      set { _roleid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// The class and its contract name both contain a double underscore, and C# code must spell the
  /// type exactly that way.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c__Del_Friend_Response")]
  public class s2c__Del_Friend_Response : global::ProtoBuf.IExtensible
  {
    private uint _error_id;
    private int _type;
    private long _roleid;
    public s2c__Del_Friend_Response() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleid
    {
      get { return _roleid; }
      set { _roleid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Friend_State_Ntf")]
  public class s2c_Friend_State_Ntf : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No initializer and the property is required, so a new instance holds null until assigned,
    /// and a decoded message without tag 1 leaves it null.
    /// </summary>
    private role_show_info_pb _friend;
    public s2c_Friend_State_Ntf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public role_show_info_pb friend
    {
      get { return _friend; }
      set { _friend = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_New_Friend_Ntf")]
  public class s2c_New_Friend_Ntf : global::ProtoBuf.IExtensible
  {
    private int _event;
    private role_show_info_pb _friend;
    public s2c_New_Friend_Ntf() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"event", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int @event
    {
      get { return _event; }
      set { _event = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public role_show_info_pb friend
    {
      get { return _friend; }
      set { _friend = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// op and roleid are required; op is a plain int and is not tied to MailOp or to any other enum
  /// in this code.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Allow_Friend_Request")]
  public class c2s_Allow_Friend_Request : global::ProtoBuf.IExtensible
  {
    private int _op;
    private long _roleid;
    public c2s_Allow_Friend_Request() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int op
    {
      get { return _op; }
      set { _op = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleid
    {
      get { return _roleid; }
      set { _roleid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// Three required fields, so all are written even when 0; error_id is uint here, while the mail
  /// responses use int for their error_id.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Allow_Friend_Response")]
  public class s2c_Allow_Friend_Response : global::ProtoBuf.IExtensible
  {
    private uint _error_id;
    private int _op;
    private long _roleid;
    public s2c_Allow_Friend_Response() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int op
    {
      get { return _op; }
      set { _op = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long roleid
    {
      get { return _roleid; }
      set { _roleid = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  /// <summary>
  /// A name paired with an unsigned 64-bit score; both fields are required.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderInfo")]
  public class OrderInfo : global::ProtoBuf.IExtensible
  {
    private string _name;
    /// <summary>
    /// An unsigned long written as a varint, so values at or above 2^63 take 10 bytes and negative
    /// numbers cannot be stored at all.
    /// </summary>
    private ulong _scores;
    public OrderInfo() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong scores
    {
      get { return _scores; }
      set { _scores = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// ProtoEnum Value sets the number written on the wire, 1 through 5. No member maps to 0, so
  /// default(MailOp) has no name. The op members in this file are plain int or uint, so a MailOp is
  /// stored with a cast; for example (uint)MailOp.save_mail is 4.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"MailOp")]
  public enum MailOp {
    [global::ProtoBuf.ProtoEnum(Name=@"read_mail", Value=1)]
    read_mail = 1,
    [global::ProtoBuf.ProtoEnum(Name=@"del_mail", Value=2)]
    del_mail = 2,
    [global::ProtoBuf.ProtoEnum(Name=@"del_save", Value=3)]
    del_save = 3,
    [global::ProtoBuf.ProtoEnum(Name=@"save_mail", Value=4)]
    save_mail = 4,
    [global::ProtoBuf.ProtoEnum(Name=@"unsave_mail", Value=5)]
    unsave_mail = 5,
  }
  
  /// <summary>
  /// List entry of s2c_get_mail_ex_response. Fields with the same names as in MailData use
  /// different tags here: title is 5 instead of 6, subType 7 instead of 9, get 8 instead of 11 and
  /// reverse 10 instead of 8. Bytes of one type parsed as the other therefore land in the wrong
  /// fields; for example, MailData's reciever (tag 5) would fill MailDataEx.title.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailDataEx")]
  public class MailDataEx : global::ProtoBuf.IExtensible {
    public MailDataEx() {}
    
    /// <summary>
    /// The initializer "" equals the DefaultValue, so an empty guid is left out and reads back as
    /// "".
    /// </summary>
    private string _guid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guid { get { return _guid; } set { _guid = value; } }
    private int _stamp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stamp { get { return _stamp; } set { _stamp = value; } }
    private int _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    private int _state;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state { get { return _state; } set { _state = value; } }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title { get { return _title; } set { _title = value; } }
    private string _digest = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"digest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string digest { get { return _digest; } set { _digest = value; } }
    private int _subType;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int subType { get { return _subType; } set { _subType = value; } }
    /// <summary>
    /// get is only a contextual keyword, so it works as a property name; inside the braces, get {
    /// ... } is still the accessor.
    /// </summary>
    private int _get;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"get", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int get { get { return _get; } set { _get = value; } }
    /// <summary>
    /// Required int, written even when 0, and encoded as 10 bytes if it is ever negative.
    /// </summary>
    private int _size;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int size { get { return _size; } set { _size = value; } }
    private string _reverse = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reverse { get { return _reverse; } set { _reverse = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Full mail entry. It is the element type of s2c_get_mail_response.mail and the optional single
  /// mail in s2c_get_one_mail_response and s2c_get_mail_data_response. stamp, type, state, subType
  /// and get (tags 2, 3, 4, 9 and 11) are required; every string field is optional and skipped
  /// while empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailData")]
  public class MailData : global::ProtoBuf.IExtensible {
    public MailData() {}
    
    private string _guid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guid { get { return _guid; } set { _guid = value; } }
    private int _stamp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stamp { get { return _stamp; } set { _stamp = value; } }
    private int _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    private int _state;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int state { get { return _state; } set { _state = value; } }
    /// <summary>
    /// Optional and initialised to "", so an unset receiver costs no bytes; the initializer must
    /// keep matching the DefaultValue.
    /// </summary>
    private string _reciever = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reciever", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reciever { get { return _reciever; } set { _reciever = value; } }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title { get { return _title; } set { _title = value; } }
    private string _content = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content { get { return _content; } set { _content = value; } }
    private string _reverse = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reverse { get { return _reverse; } set { _reverse = value; } }
    private int _subType;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"subType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int subType { get { return _subType; } set { _subType = value; } }
    /// <summary>
    /// Optional string at tag 10, omitted while empty; the reply classes carry a reward string of
    /// their own as well.
    /// </summary>
    private string _reward = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reward { get { return _reward; } set { _reward = value; } }
    private int _get;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"get", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int get { get { return _get; } set { _get = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// error_id is an int here, unlike the uint error_id in the chat and friend replies. Non-negative
  /// values encode to the same varint bytes in either type, but a negative int takes 10 bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_send_email_response")]
  public class s2c_send_email_response : global::ProtoBuf.IExtensible {
    public s2c_send_email_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_op_mail_response")]
  public class s2c_op_mail_response : global::ProtoBuf.IExtensible {
    public s2c_op_mail_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    private int _op;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int op { get { return _op; } set { _op = value; } }
    /// <summary>
    /// Readonly list of strings written as repeated tag-3 entries, one per element, in order; an
    /// empty list adds nothing after error_id and op.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _mail = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> mail { get { return _mail; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_new_mail_notify")]
  public class s2c_new_mail_notify : global::ProtoBuf.IExtensible {
    public s2c_new_mail_notify() {}
    
    /// <summary>
    /// Single required int, so the smallest possible message is 08 00 when type is 0.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_type_mail_response")]
  public class s2c_get_type_mail_response : global::ProtoBuf.IExtensible {
    public s2c_get_type_mail_response() {}
    
    /// <summary>
    /// Each TypeMailInfo becomes its own tag-1 sub-message; an empty list makes the whole response
    /// zero bytes long.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TypeMailInfo> _mail = new global::System.Collections.Generic.List<TypeMailInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TypeMailInfo> mail { get { return _mail; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_one_mail_response")]
  public class s2c_get_one_mail_response : global::ProtoBuf.IExtensible {
    public s2c_get_one_mail_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    /// <summary>
    /// Optional nested MailData that stays null when tag 2 is absent; content at tag 3 travels
    /// separately from mail.content inside it.
    /// </summary>
    private MailData _mail = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailData mail { get { return _mail; } set { _mail = value; } }
    private string _content = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content { get { return _content; } set { _content = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_new_mail_count_response")]
  public class s2c_get_new_mail_count_response : global::ProtoBuf.IExtensible {
    public s2c_get_new_mail_count_response() {}
    
    private int _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count { get { return _count; } set { _count = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_many_mail_reward_response")]
  public class s2c_get_many_mail_reward_response : global::ProtoBuf.IExtensible {
    public s2c_get_many_mail_reward_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    /// <summary>
    /// Repeated strings at tag 2, written one entry per element, next to a single reward string at
    /// tag 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _guid = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> guid { get { return _guid; } }
    private string _reward = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reward { get { return _reward; } set { _reward = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_mail_reward_response")]
  public class s2c_get_mail_reward_response : global::ProtoBuf.IExtensible {
    public s2c_get_mail_reward_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    private string _guid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guid { get { return _guid; } set { _guid = value; } }
    private string _reward = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reward { get { return _reward; } set { _reward = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Paging values page, total and total_page are plain required ints that these classes never
  /// compute or check. error_id has tag 6, and because fields are written in tag order it follows
  /// all mail entries in the bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_mail_response")]
  public class s2c_get_mail_response : global::ProtoBuf.IExtensible {
    public s2c_get_mail_response() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    private int _page;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page { get { return _page; } set { _page = value; } }
    private int _total;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total { get { return _total; } set { _total = value; } }
    private int _total_page;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_page { get { return _total_page; } set { _total_page = value; } }
    private readonly global::System.Collections.Generic.List<MailData> _mail = new global::System.Collections.Generic.List<MailData>();
    [global::ProtoBuf.ProtoMember(5, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailData> mail { get { return _mail; } }
    private int _error_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_mail_placard_response")]
  public class s2c_get_mail_placard_response : global::ProtoBuf.IExtensible {
    public s2c_get_mail_placard_response() {}
    
    /// <summary>
    /// Readonly list of Placard sub-messages at tag 1; decoded items are appended to this instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Placard> _placard = new global::System.Collections.Generic.List<Placard>();
    [global::ProtoBuf.ProtoMember(1, Name=@"placard", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Placard> placard { get { return _placard; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  /// <summary>
  /// Matches s2c_get_mail_response tag for tag (type 1, page 2, total 3, total_page 4, mail 5,
  /// error_id 6). Only the list element differs, MailDataEx instead of MailData, so the outer bytes
  /// line up while the inner entries do not.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_mail_ex_response")]
  public class s2c_get_mail_ex_response : global::ProtoBuf.IExtensible {
    public s2c_get_mail_ex_response() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    private int _page;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page { get { return _page; } set { _page = value; } }
    private int _total;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total { get { return _total; } set { _total = value; } }
    private int _total_page;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total_page { get { return _total_page; } set { _total_page = value; } }
    private readonly global::System.Collections.Generic.List<MailDataEx> _mail = new global::System.Collections.Generic.List<MailDataEx>();
    [global::ProtoBuf.ProtoMember(5, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailDataEx> mail { get { return _mail; } }
    private int _error_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_mail_data_response")]
  public class s2c_get_mail_data_response : global::ProtoBuf.IExtensible {
    public s2c_get_mail_data_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    /// <summary>
    /// Optional, null by default; a reply with no tag 2 leaves mail null, so callers check it
    /// before reading fields.
    /// </summary>
    private MailData _mail = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailData mail { get { return _mail; } set { _mail = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_mail_data_ex_response")]
  public class s2c_get_mail_data_ex_response : global::ProtoBuf.IExtensible {
    public s2c_get_mail_data_ex_response() {}
    
    private int _error_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_id { get { return _error_id; } set { _error_id = value; } }
    /// <summary>
    /// guid, content and reward are all optional strings initialised to "", so any that are empty
    /// are not sent.
    /// </summary>
    private string _guid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guid { get { return _guid; } set { _guid = value; } }
    private string _content = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content { get { return _content; } set { _content = value; } }
    private string _reward = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reward { get { return _reward; } set { _reward = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_send_email_request")]
  public class c2s_send_email_request : global::ProtoBuf.IExtensible {
    public c2s_send_email_request() {}
    
    /// <summary>
    /// sender_id and recieve_id are unsigned 64-bit, while roleid elsewhere is long. A cast between
    /// them keeps the bit pattern, so long -1 becomes 18446744073709551615, and both encode to the
    /// same 10-byte varint.
    /// </summary>
    private ulong _sender_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sender_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong sender_id { get { return _sender_id; } set { _sender_id = value; } }
    private ulong _recieve_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"recieve_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong recieve_id { get { return _recieve_id; } set { _recieve_id = value; } }
    private string _receiver_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"receiver_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string receiver_name { get { return _receiver_name; } set { _receiver_name = value; } }
    /// <summary>
    /// The misspelled name is what code must use; the bytes depend only on tag 4, and an empty
    /// title is not sent.
    /// </summary>
    private string _titel = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"titel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string titel { get { return _titel; } set { _titel = value; } }
    private string _content = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string content { get { return _content; } set { _content = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_op_mail_request")]
  public class c2s_op_mail_request : global::ProtoBuf.IExtensible {
    public c2s_op_mail_request() {}
    
    /// <summary>
    /// A uint op with a readonly list of strings at tag 2; each string is written as its own entry
    /// and an empty list adds nothing.
    /// </summary>
    private uint _op;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"op", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint op { get { return _op; } set { _op = value; } }
    private readonly global::System.Collections.Generic.List<string> _mail = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> mail { get { return _mail; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TypeMailInfo")]
  public class TypeMailInfo : global::ProtoBuf.IExtensible {
    public TypeMailInfo() {}
    
    /// <summary>
    /// type and total are both required ints, so each entry is at least four bytes: two keys and
    /// two single-byte values for small numbers.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type { get { return _type; } set { _type = value; } }
    private int _total;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total { get { return _total; } set { _total = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SubMailTypeTransport")]
  public enum SubMailTypeTransport {
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SubMailTypeSys")]
  public enum SubMailTypeSys {
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SubMailTypeMon")]
  public enum SubMailTypeMon {
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SubMailTypeFight")]
  public enum SubMailTypeFight {
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SubMailTypeCol")]
  public enum SubMailTypeCol {
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SubMailTypeAct")]
  public enum SubMailTypeAct {
  }
  
  /// <summary>
  /// content is a repeated string at tag 3, written one entry per line in order. image is optional
  /// raw bytes at tag 4 that stay null when absent, so readers must check image before use.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Placard")]
  public class Placard : global::ProtoBuf.IExtensible {
    public Placard() {}
    
    private int _type_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type_id { get { return _type_id; } set { _type_id = value; } }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title { get { return _title; } set { _title = value; } }
    private readonly global::System.Collections.Generic.List<string> _content = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> content { get { return _content; } }
    /// <summary>
    /// Null with DefaultValue(null), so tag 4 is written only after an array is assigned.
    /// </summary>
    private byte[] _image = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] image { get { return _image; } set { _image = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"MailType")]
  public enum MailType {
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"MailState")]
  public enum MailState {
  }
  
  /// <summary>
  /// email_id is an unsigned 64-bit value, while time_stamp is a signed int, unlike the uint
  /// timeStamp in the chat messages. email_Title and fight_report are optional strings skipped
  /// while empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_fight_report_ntf")]
  public class s2c_fight_report_ntf : global::ProtoBuf.IExtensible {
    public s2c_fight_report_ntf() {}
    
    private ulong _email_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"email_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong email_id { get { return _email_id; } set { _email_id = value; } }
    private int _time_stamp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"time_stamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time_stamp { get { return _time_stamp; } set { _time_stamp = value; } }
    private int _email_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"email_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int email_state { get { return _email_state; } set { _email_state = value; } }
    private string _email_Title = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"email_Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string email_Title { get { return _email_Title; } set { _email_Title = value; } }
    private string _fight_report = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fight_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string fight_report { get { return _fight_report; } set { _fight_report = value; } }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
