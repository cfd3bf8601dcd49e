namespace proto.new_message
{
    /// <summary>
    /// The ProtoContract Name is the message name shared with the server's schema. Renaming the C#
    /// class is harmless, but changing this string or any ProtoMember number breaks decoding
    /// against the other side.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_self_league_info_response_ex")]
    public class s2c_self_league_info_response_ex : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Every message keeps a public parameterless constructor because protobuf-net creates an
        /// empty instance and then fills fields in as it reads them.
        /// </summary>
        public s2c_self_league_info_response_ex() {}

        /// <summary>
        /// league_id uses TwosComplement on a uint, which is a plain varint. Small ids take one or
        /// two bytes, and the full range up to uint.MaxValue takes five.
        /// </summary>
        private uint _league_id;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this field even when it is 0, so the receiver
        /// always sees an explicit id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        /// <summary>
        /// league_base is optional and has no initializer. It stays null unless the sender includes
        /// it, so readers must check for null before using it.
        /// </summary>
        private league_base_info_ex _league_base;
        /// <summary>
        /// The DefaultValue of default(league_base_info_ex) is null, so a null league_base is
        /// simply left off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(league_base_info_ex))]
        public league_base_info_ex league_base
        {
            get { return _league_base; }
            set { _league_base = value; }
        }

        /// <summary>
        /// The initializer and the DefaultValue("") must agree. An empty reverce is not written,
        /// and on read the field keeps the initial "", so a missing field never shows up as null.
        /// </summary>
        private string _reverce = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverce
        {
            get { return _reverce; }
            set { _reverce = value; }
        }


        /// <summary>
        /// Returning null means no extension storage is kept. Fields with tags this class does not
        /// know are dropped on read and are not echoed back if the object is serialized again.
        /// </summary>
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request names the member who is to receive leadership. Field 1 carries that member's
    /// id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_transfer_request")]
    public class c2s_league_transfer_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_transfer_request() {}

        private uint _member_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// The reply echoes member_id next to error_code so the client can match a reply to the member
    /// it asked about.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_transfer_response")]
    public class s2c_league_transfer_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_transfer_response() {}

        /// <summary>
        /// error_code is a signed int written as TwosComplement. A negative code is sign-extended
        /// and costs ten bytes on the wire, while small non-negative codes take one.
        /// </summary>
        private int _error_code;
        /// <summary>
        /// Because this field is required, a 0 is still written rather than omitted, so the
        /// receiver can tell an explicit 0 apart from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private uint _member_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }

        private string _reverce = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverce
        {
            get { return _reverce; }
            set { _reverce = value; }
        }


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request has no fields. The message type alone is the request, and it serializes to zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_impeach_info_request")]
    public class c2s_league_impeach_info_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_impeach_info_request() {}

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This reply to the impeach-info request carries the leader's last_logout_time and the
    /// impeach_cost as signed 32-bit values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_impeach_info_response")]
    public class s2c_league_impeach_info_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_impeach_info_response() {}

        /// <summary>
        /// last_logout_time is an int. If it holds seconds, the value runs out at int.MaxValue
        /// (2147483647), and a negative value would take ten bytes on the wire.
        /// </summary>
        private int _last_logout_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"last_logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_logout_time
        {
            get { return _last_logout_time; }
            set { _last_logout_time = value; }
        }

        /// <summary>
        /// impeach_cost is required, so a cost of 0 is still sent explicitly.
        /// </summary>
        private int _impeach_cost;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"impeach_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int impeach_cost
        {
            get { return _impeach_cost; }
            set { _impeach_cost = value; }
        }

        private string _reverce = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverce
        {
            get { return _reverce; }
            set { _reverce = value; }
        }


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request has no fields. The league it applies to is not named in the message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_impeach_request")]
    public class c2s_league_impeach_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_impeach_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// The contract name is spelled s2c_eague_impeach_response, and this exact string must match
    /// the server's definition.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_eague_impeach_response")]
    public class s2c_eague_impeach_response : global::ProtoBuf.IExtensible
    {
        public s2c_eague_impeach_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private string _reverce = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverce
        {
            get { return _reverce; }
            set { _reverce = value; }
        }


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request has no fields. It asks for the current gift list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_gift_info_request")]
    public class c2s_league_gift_info_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_gift_info_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_gift_info_response")]
    public class s2c_league_gift_info_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_gift_info_response() {}

        /// <summary>
        /// Repeated fields are exposed through a readonly list with no setter. protobuf-net appends
        /// decoded items to this existing instance, so the list is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AllianceGift> _gift_list = new global::System.Collections.Generic.List<AllianceGift>();
        /// <summary>
        /// An empty gift_list writes nothing and reads back as an empty list. Empty and absent
        /// therefore look the same to the receiver.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"gift_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AllianceGift> gift_list
        {
            get { return _gift_list; }
        }

        private string _reverce = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverce
        {
            get { return _reverce; }
            set { _reverce = value; }
        }


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// this_id is a signed 64-bit id for the gift to open, and it is the same id that the response
    /// echoes back.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_open_league_gift_request")]
    public class c2s_open_league_gift_request : global::ProtoBuf.IExtensible
    {
        public c2s_open_league_gift_request() {}

        /// <summary>
        /// this_id is a long, so it holds ids beyond the uint range used by the other id fields in
        /// this file.
        /// </summary>
        private long _this_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long this_id
        {
            get { return _this_id; }
            set { _this_id = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_open_league_gift_response")]
    public class s2c_open_league_gift_response : global::ProtoBuf.IExtensible
    {
        public s2c_open_league_gift_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private long _this_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long this_id
        {
            get { return _this_id; }
            set { _this_id = value; }
        }

        /// <summary>
        /// gift_info is marked required but has no initializer, so on a fresh instance it is null
        /// until it is set.
        /// </summary>
        private AllianceGift _gift_info;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gift_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public AllianceGift gift_info
        {
            get { return _gift_info; }
            set { _gift_info = value; }
        }

        private string _reverce = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverce
        {
            get { return _reverce; }
            set { _reverce = value; }
        }


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request clears one gift, chosen by this_id. The clear-all request below takes no id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_clear_league_gift_request")]
    public class c2s_clear_league_gift_request : global::ProtoBuf.IExtensible
    {
        public c2s_clear_league_gift_request() {}

        private long _this_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long this_id
        {
            get { return _this_id; }
            set { _this_id = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// The reply echoes this_id so a client that sent several clears can tell which gift each reply
    /// is for.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_clear_league_gift_response")]
    public class s2c_clear_league_gift_response : global::ProtoBuf.IExtensible
    {
        public s2c_clear_league_gift_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private long _this_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"this_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long this_id
        {
            get { return _this_id; }
            set { _this_id = value; }
        }

        private string _reverce = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverce
        {
            get { return _reverce; }
            set { _reverce = value; }
        }


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request has no fields. It applies to every gift at once.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_clear_all_league_gift_request")]
    public class c2s_clear_all_league_gift_request : global::ProtoBuf.IExtensible
    {
        public c2s_clear_all_league_gift_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_clear_all_league_gift_response")]
    public class s2c_clear_all_league_gift_response : global::ProtoBuf.IExtensible
    {
        public s2c_clear_all_league_gift_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        private string _reverce = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverce
        {
            get { return _reverce; }
            set { _reverce = value; }
        }


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// shop_type selects which shop's records are wanted. The reply repeats it so that replies for
    /// different shop types can be told apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_shop_record_request")]
    public class c2s_league_shop_record_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_shop_record_request() {}

        private int _shop_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"shop_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_shop_record_response")]
    public class s2c_league_shop_record_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_shop_record_response() {}

        private int _shop_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"shop_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }

        /// <summary>
        /// The field name shopRecords is camel-case, unlike its neighbours. The Name string below
        /// is what goes into the schema.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ShopRecord> _shopRecords = new global::System.Collections.Generic.List<ShopRecord>();
        [global::ProtoBuf.ProtoMember(2, Name=@"shopRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ShopRecord> shopRecords
        {
            get { return _shopRecords; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request's only field, reverse, is optional and defaults to "". With no value set, the
    /// message serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_group_shop_request")]
    public class c2s_league_group_shop_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_group_shop_request() {}

        private string _reverse = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reverse
        {
            get { return _reverse; }
            set { _reverse = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_group_shop_response")]
    public class s2c_league_group_shop_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_group_shop_response() {}

        /// <summary>
        /// gpshopRecords comes first as field 1, and errcode is field 2. The tag numbers, not the
        /// order of declaration, decide how each field is read.
        /// </summary>
        private LeagueShopInfo _gpshopRecords;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gpshopRecords", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LeagueShopInfo gpshopRecords
        {
            get { return _gpshopRecords; }
            set { _gpshopRecords = value; }
        }

        private int _errcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int errcode
        {
            get { return _errcode; }
            set { _errcode = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// item_id selects the group purchase to join. The reply echoes it along with errcode.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_group_shop_join_request")]
    public class c2s_league_group_shop_join_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_group_shop_join_request() {}

        private uint _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_group_shop_join_response")]
    public class s2c_league_group_shop_join_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_group_shop_join_response() {}

        private uint _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        private int _errcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"errcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int errcode
        {
            get { return _errcode; }
            set { _errcode = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request asks for the members taking part in the group purchase identified by item_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_group_shop_member_request")]
    public class c2s_league_group_shop_member_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_group_shop_member_request() {}

        private uint _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_group_shop_member_response")]
    public class s2c_league_group_shop_member_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_group_shop_member_response() {}

        private uint _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// The element type is spelled LeaugeShopMemberInfo, and it is used exactly as it is
        /// declared.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LeaugeShopMemberInfo> _member_list = new global::System.Collections.Generic.List<LeaugeShopMemberInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"member_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LeaugeShopMemberInfo> member_list
        {
            get { return _member_list; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This is a notification (ntf) from the server with no matching request. All four fields are
    /// required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_recommend_league_ntf")]
    public class s2c_recommend_league_ntf : global::ProtoBuf.IExtensible
    {
        public s2c_recommend_league_ntf() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        /// <summary>
        /// league_name and league_tag have no initializer, unlike the optional reverce strings, so
        /// they start as null on a new instance.
        /// </summary>
        private string _league_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name
        {
            get { return _league_name; }
            set { _league_name = value; }
        }

        private string _league_tag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag
        {
            get { return _league_tag; }
            set { _league_tag = value; }
        }

        private league_flag_info _league_flag;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info league_flag
        {
            get { return _league_flag; }
            set { _league_flag = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request carries only the optional reserve string. It is empty by default and is then
    /// not written at all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_fight_help_request")]
    public class c2s_league_fight_help_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_fight_help_request() {}

        private string _reserve = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string reserve
        {
            get { return _reserve; }
            set { _reserve = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_fight_help_response")]
    public class s2c_league_fight_help_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_fight_help_response() {}

        /// <summary>
        /// help_record holds one LeagueFailedHelp entry per help request. An empty list means there
        /// are none to show.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LeagueFailedHelp> _help_record = new global::System.Collections.Generic.List<LeagueFailedHelp>();
        [global::ProtoBuf.ProtoMember(1, Name=@"help_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LeagueFailedHelp> help_record
        {
            get { return _help_record; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_fight_help_ntf")]
    public class s2c_league_fight_help_ntf : global::ProtoBuf.IExtensible
    {
        public s2c_league_fight_help_ntf() {}

        /// <summary>
        /// This notification carries a single LeagueFailedHelp, while the response above carries a
        /// list of them.
        /// </summary>
        private LeagueFailedHelp _help_record;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LeagueFailedHelp help_record
        {
            get { return _help_record; }
            set { _help_record = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// help_id is a signed int, unlike the uint ids used elsewhere in this file. It must stay int
    /// on both sides to decode to the same value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_do_fight_help_request")]
    public class c2s_league_do_fight_help_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_do_fight_help_request() {}

        private int _help_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int help_id
        {
            get { return _help_id; }
            set { _help_id = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_do_fight_help_response")]
    public class s2c_league_do_fight_help_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_do_fight_help_response() {}

        private int _help_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int help_id
        {
            get { return _help_id; }
            set { _help_id = value; }
        }

        private int _error_code;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code
        {
            get { return _error_code; }
            set { _error_code = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// need_level and need_power are the new conditions for automatic recruiting. Both are
    /// required, so 0 is sent explicitly instead of being left out.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_change_auto_recuit_condtion_request")]
    public class c2s_league_change_auto_recuit_condtion_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_change_auto_recuit_condtion_request() {}

        private int _need_level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"need_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int need_level
        {
            get { return _need_level; }
            set { _need_level = value; }
        }

        private int _need_power;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"need_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int need_power
        {
            get { return _need_power; }
            set { _need_power = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// The reply returns error_id together with the conditions, so the client can show the values
    /// that are now in effect.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_change_auto_recuit_condtion_response")]
    public class s2c_league_change_auto_recuit_condtion_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_change_auto_recuit_condtion_response() {}

        /// <summary>
        /// This message names its result field error_id rather than error_code. The tag number, 1,
        /// is what the wire depends on.
        /// </summary>
        private int _error_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_id
        {
            get { return _error_id; }
            set { _error_id = value; }
        }

        private int _need_level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"need_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int need_level
        {
            get { return _need_level; }
            set { _need_level = value; }
        }

        private int _need_power;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"need_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int need_power
        {
            get { return _need_power; }
            set { _need_power = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// user_id names the player to invite into the league.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_invite_request")]
    public class c2s_league_invite_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_invite_request() {}

        private uint _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_invite_response")]
    public class s2c_league_invite_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_invite_response() {}

        /// <summary>
        /// error_id comes first as field 1, with the invited user_id echoed back as field 2.
        /// </summary>
        private int _error_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_id
        {
            get { return _error_id; }
            set { _error_id = value; }
        }

        private uint _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request has no fields. It asks for the list of leagues that have invited the current
    /// player.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_invite_list_request")]
    public class c2s_league_invite_list_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_invite_list_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_invite_list_response")]
    public class s2c_league_invite_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_invite_list_response() {}

        /// <summary>
        /// league_list is never null. When there are no invitations it arrives as an empty list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LeagueInvitInfo> _league_list = new global::System.Collections.Generic.List<LeagueInvitInfo>();
        [global::ProtoBuf.ProtoMember(1, Name=@"league_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LeagueInvitInfo> league_list
        {
            get { return _league_list; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// This request answers one invitation, chosen by league_id. opt carries the player's choice.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_be_invited_opt_request")]
    public class c2s_league_be_invited_opt_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_be_invited_opt_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        /// <summary>
        /// opt is an unsigned varint code. Any meaning of its values is set outside this message.
        /// </summary>
        private uint _opt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint opt
        {
            get { return _opt; }
            set { _opt = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }
}
