/*
 * Declares alliance message types that protobuf-net turns into wire bytes and back. They fall into
 * two groups: data records (gifts, shop entries, member rows, help requests, invitations) and
 * client request / server response pairs for creating, disbanding, querying, joining, quitting and
 * listing alliances. Each property's ProtoMember tag number fixes its place on the wire, so tags
 * must stay stable for both ends to agree. Members marked IsRequired are written on every
 * serialize, while optional ones carry a DefaultValue and are skipped when equal to it. Some
 * messages nest others, and repeated fields are read-only lists that the serializer fills by
 * adding to them.
 */
namespace proto.new_message
{
    #region Messages

    /// <summary>
    /// Gift record with an id, a gift id, a receive time, a state and zero or more reward items.
    /// Fields 1 to 4 are written on every serialize. The item list appears as one field-5 entry per
    /// item and as nothing when empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"AllianceGift")]
    public class AllianceGift : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor before reading.
        /// Field initializers such as the empty item list are therefore already in place when
        /// decoding starts.
        /// </summary>
        public AllianceGift() { }

        /// <summary>
        /// TwosComplement means plain varint, so a negative id costs ten bytes while small positive
        /// ids take one or two. For example, 300 is written as the tag byte 0x08 ((1 &lt;&lt; 3) |
        /// 0) followed by AC 02.
        /// </summary>
        private long _this_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long this_id
        {
            get { return _this_id; }
            set { _this_id = value; }
        }

        /// <summary>
        /// Unsigned, so it cannot hold a negative value. Its key byte on the wire is 0x10 ((2
        /// &lt;&lt; 3) | 0).
        /// </summary>
        private uint _gift_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"gift_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gift_id
        {
            get { return _gift_id; }
            set { _gift_id = value; }
        }

        /// <summary>
        /// Signed 32-bit time value whose unit is not fixed here. Because IsRequired is set, a
        /// value of 0 is still written rather than skipped.
        /// </summary>
        private int _receive_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"receive_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int receive_time
        {
            get { return _receive_time; }
            set { _receive_time = value; }
        }

        /// <summary>
        /// An open int code with no range checks in this class. Any value, including negative ones,
        /// round-trips unchanged.
        /// </summary>
        private int _gift_state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"gift_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gift_state
        {
            get { return _gift_state; }
            set { _gift_state = value; }
        }

        /// <summary>
        /// Readonly, so callers can add to or clear the list but never replace it. protobuf-net
        /// fills it through the getter by adding each decoded item, so deserializing into an
        /// instance that already holds items appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Reward_Item_Data> _item_list = new global::System.Collections.Generic.List<Reward_Item_Data>();
        /// <summary>
        /// Repeated, unpacked field: each reward item is written as its own length-delimited entry
        /// with key byte 0x2A ((5 &lt;&lt; 3) | 2). An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Reward_Item_Data> item_list
        {
            get { return _item_list; }
        }

        #region IExtensible

        /// <summary>
        /// Returns null, so no extension object is supplied and the message has no storage beyond
        /// its declared members. Every class here follows the same pattern.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Purchase record. buy_time, item_id and item_count are written on every serialize, whereas
    /// name and members are optional and left off the wire when they match their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ShopRecord")]
    public class ShopRecord : global::ProtoBuf.IExtensible
    {
        public ShopRecord() { }

        /// <summary>
        /// Time as a signed int with no unit fixed here. It is written even when 0.
        /// </summary>
        private int _buy_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buy_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buy_time
        {
            get { return _buy_time; }
            set { _buy_time = value; }
        }

        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""). An empty name is therefore not sent,
        /// and a record read without field 2 still reports "" rather than null.
        /// </summary>
        private string _name = string.Empty;
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Unsigned item id under tag 3 with key byte 0x18 ((3 &lt;&lt; 3) | 0).
        /// </summary>
        private uint _item_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// Unsigned count. A negative computed value cast into it wraps around, for example
        /// (uint)-1 becomes 4294967295, and that large value is what gets sent.
        /// </summary>
        private uint _item_count;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint item_count
        {
            get { return _item_count; }
            set { _item_count = value; }
        }

        /// <summary>
        /// Optional uint with default 0. Zero is never written and reads back as 0, so an absent
        /// value and a zero value cannot be told apart. LeagueGroupShopInfo declares its own
        /// members as a required signed int instead.
        /// </summary>
        private uint _members;
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"members", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint members
        {
            get { return _members; }
            set { _members = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// One group-shop entry with seven fields. Every field except the joins list is required, so
    /// each scalar is sent even at zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LeagueGroupShopInfo")]
    public class LeagueGroupShopInfo : global::ProtoBuf.IExtensible
    {
        public LeagueGroupShopInfo() { }

        /// <summary>
        /// Same tag, number and type as ShopRecord.item_id would not be: here item_id is tag 1, not
        /// tag 3, so the two records are not byte-compatible.
        /// </summary>
        private uint _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// Signed here, unlike the unsigned members in ShopRecord. Both use plain varint, so a
        /// negative value here takes ten bytes.
        /// </summary>
        private int _members;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"members", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int members
        {
            get { return _members; }
            set { _members = value; }
        }

        /// <summary>
        /// Signed count, while ShopRecord.item_count is unsigned. Copying between them needs a sign
        /// check.
        /// </summary>
        private int _item_count;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_count
        {
            get { return _item_count; }
            set { _item_count = value; }
        }

        /// <summary>
        /// Unsigned and required; any quality below 128 fits in a single varint byte after its key
        /// byte 0x20.
        /// </summary>
        private uint _quality;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        /// <summary>
        /// Signed price encoded as plain varint. For example, 150 becomes 0x96 0x01: the low seven
        /// bits 0x16 with the continuation bit set, then the remaining 1.
        /// </summary>
        private int _price;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// Repeated uint values are written one entry per element without packing. With three ids,
        /// field 6 appears three times, each under key byte 0x30 ((6 &lt;&lt; 3) | 0). The list is
        /// readonly and is appended to on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _joins = new global::System.Collections.Generic.List<uint>();
        [global::ProtoBuf.ProtoMember(6, Name = @"joins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> joins
        {
            get { return _joins; }
        }

        /// <summary>
        /// Sits at tag 7 after the list. protobuf-net writes members in tag order, so moving
        /// declarations around does not change the encoding.
        /// </summary>
        private int _end_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Shop state holding a flush time and the list of group-shop entries defined by
    /// LeagueGroupShopInfo.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LeagueShopInfo")]
    public class LeagueShopInfo : global::ProtoBuf.IExtensible
    {
        public LeagueShopInfo() { }

        /// <summary>
        /// Required, so it is written even when 0, under the single key byte 0x08.
        /// </summary>
        private int _flush_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"flush_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flush_time
        {
            get { return _flush_time; }
            set { _flush_time = value; }
        }

        /// <summary>
        /// Each entry is a nested LeagueGroupShopInfo encoded as a length-delimited field 2 with
        /// key byte 0x12. Two entries produce two such fields in list order, and reading into an
        /// existing instance adds to what the list already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LeagueGroupShopInfo> _gp = new global::System.Collections.Generic.List<LeagueGroupShopInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"gp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LeagueGroupShopInfo> gp
        {
            get { return _gp; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Member row with a rank level, a name and a long power value. All three are required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LeaugeShopMemberInfo")]
    public class LeaugeShopMemberInfo : global::ProtoBuf.IExtensible
    {
        public LeaugeShopMemberInfo() { }

        /// <summary>
        /// Signed rank, first on the wire with key byte 0x08.
        /// </summary>
        private int _rank_level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_level
        {
            get { return _rank_level; }
            set { _rank_level = value; }
        }

        /// <summary>
        /// Has no initializer, so a new instance has a null name until it is set or read. Only the
        /// string fields given a string.Empty initializer start out empty.
        /// </summary>
        private string _member_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"member_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string member_name
        {
            get { return _member_name; }
            set { _member_name = value; }
        }

        /// <summary>
        /// A long rather than an int, so power values above 2147483647 fit. Any positive value up
        /// to 2147483647 still encodes in at most five varint bytes.
        /// </summary>
        private long _member_power;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"member_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long member_power
        {
            get { return _member_power; }
            set { _member_power = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Help request record: eight required fields describe who asked, who attacked, the alliance
    /// tag, help progress, remaining time and an icon. An optional reserve string follows.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LeagueFailedHelp")]
    public class LeagueFailedHelp : global::ProtoBuf.IExtensible
    {
        public LeagueFailedHelp() { }

        /// <summary>
        /// Int identifier for the request. Nothing in the class checks it for uniqueness.
        /// </summary>
        private int _help_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int help_id
        {
            get { return _help_id; }
            set { _help_id = value; }
        }

        /// <summary>
        /// The ask, attack and tag strings here have no initializer and start null in a fresh
        /// instance.
        /// </summary>
        private string _ask_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ask_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ask_name
        {
            get { return _ask_name; }
            set { _ask_name = value; }
        }

        private string _attack_name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"attack_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string attack_name
        {
            get { return _attack_name; }
            set { _attack_name = value; }
        }

        private string _league_tag;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag
        {
            get { return _league_tag; }
            set { _league_tag = value; }
        }

        /// <summary>
        /// total_help and cur_help are independent ints. Nothing here keeps cur_help within
        /// 0..total_help, so a pair such as 7 of 5 round-trips exactly as sent.
        /// </summary>
        private int _total_help;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"total_help", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_help
        {
            get { return _total_help; }
            set { _total_help = value; }
        }

        private int _cur_help;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"cur_help", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_help
        {
            get { return _cur_help; }
            set { _cur_help = value; }
        }

        /// <summary>
        /// Remaining time as an int with no unit fixed here. Like the other required ints, 0 is
        /// written rather than omitted.
        /// </summary>
        private int _leftTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leftTime
        {
            get { return _leftTime; }
            set { _leftTime = value; }
        }

        /// <summary>
        /// Int icon id under tag 8, with key byte 0x40 ((8 &lt;&lt; 3) | 0).
        /// </summary>
        private int _icon_id;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"icon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon_id
        {
            get { return _icon_id; }
            set { _icon_id = value; }
        }

        /// <summary>
        /// Same empty-string default as ShopRecord.name: an empty reserve is left off the wire and
        /// reads back as "". The order of the two attributes on the property does not matter.
        /// </summary>
        private string _reserve = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reserve
        {
            get { return _reserve; }
            set { _reserve = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Invitation summary for an alliance. All ten fields are required, including the nested
    /// emblem.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LeagueInvitInfo")]
    public class LeagueInvitInfo : global::ProtoBuf.IExtensible
    {
        public LeagueInvitInfo() { }

        /// <summary>
        /// Unsigned alliance id, matching the uint league_id used by the request and response
        /// messages below.
        /// </summary>
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        /// <summary>
        /// The four string fields in this class have no initializer and start null in a fresh
        /// instance.
        /// </summary>
        private string _league_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name
        {
            get { return _league_name; }
            set { _league_name = value; }
        }

        private string _leader_name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leader_name
        {
            get { return _leader_name; }
            set { _leader_name = value; }
        }

        private string _league_tag;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag
        {
            get { return _league_tag; }
            set { _league_tag = value; }
        }

        private string _invit_name;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"invit_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string invit_name
        {
            get { return _invit_name; }
            set { _invit_name = value; }
        }

        /// <summary>
        /// cur_count and max_count travel as two separate required ints. Any comparison between
        /// them is left to the code that reads the message.
        /// </summary>
        private int _cur_count;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"cur_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_count
        {
            get { return _cur_count; }
            set { _cur_count = value; }
        }

        private int _max_count;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_count
        {
            get { return _max_count; }
            set { _max_count = value; }
        }

        /// <summary>
        /// Language as an int code, carried unchanged as plain varint.
        /// </summary>
        private int _league_language;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_language
        {
            get { return _league_language; }
            set { _league_language = value; }
        }

        /// <summary>
        /// A long, wider than PlayerInvitInfo.power, so the same power figure may not fit both
        /// types.
        /// </summary>
        private long _league_power;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long league_power
        {
            get { return _league_power; }
            set { _league_power = value; }
        }

        /// <summary>
        /// Nested league_flag_info sent as length-delimited field 10 with key byte 0x52 ((10
        /// &lt;&lt; 3) | 2). It starts null, so an instance built by hand has no emblem until one
        /// is assigned.
        /// </summary>
        private league_flag_info _league_emblem;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"league_emblem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info league_emblem
        {
            get { return _league_emblem; }
            set { _league_emblem = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Player summary for invitation lists. The id, icon, name and power are required; the tag is
    /// optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerInvitInfo")]
    public class PlayerInvitInfo : global::ProtoBuf.IExtensible
    {
        public PlayerInvitInfo() { }

        /// <summary>
        /// A uint here, while the request messages below carry user ids as ulong. Converting a
        /// ulong into this field needs a range check, since anything above 4294967295 does not fit.
        /// </summary>
        private uint _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        /// <summary>
        /// Int icon id, written even when 0.
        /// </summary>
        private int _icon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// An int, unlike the long power in LeaugeShopMemberInfo and LeagueInvitInfo, so values
        /// above 2147483647 cannot be held.
        /// </summary>
        private int _power;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        /// <summary>
        /// Defaults to "" on both sides. An empty tag is not written, and a message without field 5
        /// keeps the initializer's empty string.
        /// </summary>
        private string _tag = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    //请求创建联盟
    //序列通道：Request_LeagueCreate
    /// <summary>
    /// Client request to create an alliance. Fields 1 to 5 are always written, and fields 6 and 7
    /// only when they are non-default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_create_request")]
    public class c2s_league_create_request : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The five required fields start at null or 0 until the caller sets them. The flag and
        /// reserve may stay as constructed and then add no bytes.
        /// </summary>
        public c2s_league_create_request() { }

        /// <summary>
        /// Has no initializer and starts null, as does the tag below.
        /// </summary>
        private string _creat_league_name;
        /// <summary>
        /// 联盟Name
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"creat_league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string creat_league_name
        {
            get { return _creat_league_name; }
            set { _creat_league_name = value; }
        }

        private string _creat_league_tag;
        /// <summary>
        /// 联盟Tag
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"creat_league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string creat_league_tag
        {
            get { return _creat_league_tag; }
            set { _creat_league_tag = value; }
        }

        /// <summary>
        /// Icon and language are signed ints written even when 0, under key bytes 0x18 and 0x20.
        /// </summary>
        private int _creat_league_iconid;
        /// <summary>
        /// 联盟IconId
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"creat_league_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int creat_league_iconid
        {
            get { return _creat_league_iconid; }
            set { _creat_league_iconid = value; }
        }

        private int _creat_league_language;
        /// <summary>
        /// 联盟主语言
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"creat_league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int creat_league_language
        {
            get { return _creat_league_language; }
            set { _creat_league_language = value; }
        }

        /// <summary>
        /// A ulong leader id, unlike the uint user_id in PlayerInvitInfo.
        /// </summary>
        private ulong _creat_leader_userid;
        /// <summary>
        /// 联盟统帅的User Id
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"creat_leader_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong creat_leader_userid
        {
            get { return _creat_leader_userid; }
            set { _creat_leader_userid = value; }
        }

        private int _creat_league_flag;
        /// <summary>
        /// Optional with default 0, so a flag of 0 is never sent. The receiver sees 0 either way.
        /// 联盟Flag标志
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"creat_league_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int creat_league_flag
        {
            get { return _creat_league_flag; }
            set { _creat_league_flag = value; }
        }

        /// <summary>
        /// Starts as string.Empty to match its DefaultValue, so a request that never sets reserve
        /// sends no field 7 at all.
        /// </summary>
        private string _reserve = string.Empty;
        /// <summary>
        /// 保留
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reserve
        {
            get { return _reserve; }
            set { _reserve = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Server reply to the create request: an error code and the alliance base info, both required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_create_response")]
    public class s2c_league_create_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_create_response() { }

        /// <summary>
        /// Required, so a value of 0 is still written explicitly rather than left to the default.
        /// </summary>
        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        /// <summary>
        /// Nested league_base_info under key byte 0x12. It starts null and stays null after reading
        /// only when field 2 is absent from the bytes.
        /// </summary>
        private league_base_info _league_info;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"league_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_base_info league_info
        {
            get { return _league_info; }
            set { _league_info = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    //联盟解散
    //序列通道：Request_LeagueDestroy
    /// <summary>
    /// Client request to disband an alliance, identified by alliance and user.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_destroy_request")]
    public class c2s_league_destroy_request : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The id fields start at 0 until set. Both are required, so zeros are sent if the caller
        /// forgets them.
        /// </summary>
        public c2s_league_destroy_request() { }

        /// <summary>
        /// Alliance id first and user id second, the reverse of the field order in
        /// c2s_league_quit_request.
        /// </summary>
        private uint _league_id;
        /// <summary>
        /// 联盟Id
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        private ulong _user_id;
        /// <summary>
        /// 用户Id
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Reply to the disband request: an alliance id is returned alongside the error code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_destroy_response")]
    public class s2c_league_destroy_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_destroy_response() { }

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        /// <summary>
        /// Unsigned alliance id at tag 2, key byte 0x10.
        /// </summary>
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Asks for one alliance by id; tag 1 is its only field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_info_request")]
    public class c2s_league_info_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_info_request() { }

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// The error field is named error_id here, not error_code as in the create and destroy replies.
    /// The wire is unaffected because only tag numbers are encoded.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_info_response")]
    public class s2c_league_info_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_info_response() { }

        private int _error_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_id
        {
            get { return _error_id; }
            set { _error_id = value; }
        }

        /// <summary>
        /// Required nested league_base_info. It starts null in a fresh instance.
        /// </summary>
        private league_base_info _league_base;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"league_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_base_info league_base
        {
            get { return _league_base; }
            set { _league_base = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Same shape and tag as c2s_league_info_request; only the contract name and class differ. Its
    /// response below nests league_base_info_ex instead of league_base_info.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_info_request_ex")]
    public class c2s_league_info_request_ex : global::ProtoBuf.IExtensible
    {
        public c2s_league_info_request_ex() { }

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Same tag layout as s2c_league_info_response; only the type nested at tag 2 differs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_info_response_ex")]
    public class s2c_league_info_response_ex : global::ProtoBuf.IExtensible
    {
        public s2c_league_info_response_ex() { }

        private int _error_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_id
        {
            get { return _error_id; }
            set { _error_id = value; }
        }

        private league_base_info_ex _league_base;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"league_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_base_info_ex league_base
        {
            get { return _league_base; }
            set { _league_base = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    //申请加入联盟
    //序列通道：Request_LeagueApplyAdd
    /// <summary>
    /// Client request to join or apply to an alliance.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_apply_add_request")]
    public class c2s_league_apply_add_request : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both ids are required and start at 0.
        /// </summary>
        public c2s_league_apply_add_request() { }

        private uint _apply_league_id;
        /// <summary>
        /// 申请的联盟Id
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"apply_league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint apply_league_id
        {
            get { return _apply_league_id; }
            set { _apply_league_id = value; }
        }

        /// <summary>
        /// A ulong user id at tag 2 after the alliance id, whose key byte is 0x10.
        /// </summary>
        private ulong _apply_user_id;
        /// <summary>
        /// 操作玩家的UserId
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"apply_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong apply_user_id
        {
            get { return _apply_user_id; }
            set { _apply_user_id = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Reply to the apply request. error_code and apply_type are always written, while league_info
    /// is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_apply_add_response")]
    public class s2c_league_apply_add_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_apply_add_response() { }

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        /// <summary>
        /// Int code carried unchanged.
        /// </summary>
        private int _apply_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"apply_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int apply_type
        {
            get { return _apply_type; }
            set { _apply_type = value; }
        }

        /// <summary>
        /// Optional nested info with a null default. When null it is not written, and a reply
        /// without field 3 leaves it null, so readers must check it before use.
        /// </summary>
        private league_base_info_ex _league_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"league_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public league_base_info_ex league_info
        {
            get { return _league_info; }
            set { _league_info = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Quit request. Here the user id is tag 1 and the alliance id tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_quit_request")]
    public class c2s_league_quit_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_quit_request() { }

        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Quit reply with only an error code; a fresh instance reports 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_quit_response")]
    public class s2c_league_quit_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_quit_response() { }

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Asks for a random list of alliances for one user; the user id is the sole field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_league_random_leagueList_request")]
    public class c2s_league_random_leagueList_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_random_leagueList_request() { }

        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    /// <summary>
    /// Reply with an error code and a repeated list of league_simple_info entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_league_random_leagueList_response")]
    public class s2c_league_random_leagueList_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_random_leagueList_response() { }

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        /// <summary>
        /// Readonly and appended to by the reader. An empty list sends no field 2, and reading such
        /// a reply yields an empty list rather than null, because of the initializer.
        /// </summary>
        private readonly global::System.Collections.Generic.List<league_simple_info> _league_data_list = new global::System.Collections.Generic.List<league_simple_info>();
        [global::ProtoBuf.ProtoMember(2, Name = @"league_data_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<league_simple_info> league_data_list
        {
            get { return _league_data_list; }
        }

        #region IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return null; }

        #endregion
    }

    #endregion
}
