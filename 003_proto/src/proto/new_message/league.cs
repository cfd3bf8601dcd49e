/*
 * Defines the wire contracts the client and server exchange for alliance ("league") features,
 * using protobuf-net attributes. Classes named c2s_* are sent to the server and classes named
 * s2c_* come back, as replies or as unprompted notifications (*_ntf, *_notify). Most replies
 * repeat a key from their request, such as member_id, this_id, item_id, user_id or city_id, next
 * to an error field, so a reply can be tied to what it answers. The remaining classes are records
 * that the messages nest. For example, league_base_info_ex wraps league_base_info, which holds
 * league_flag_info (and through it ColorInfo) and a list of league_rank_info. The classes share no
 * state, and only the ProtoMember tag numbers and data formats decide the bytes, so two sides stay
 * compatible only while those stay the same.
 */
namespace proto.new_message
{
    /// <summary>
    /// Reply describing the player's own alliance. league_id is the only required member.
    /// league_base is optional, so it can be missing on the wire, and reverce is sent only when it
    /// is not empty. This is the one class in the file whose GetExtensionObject hands out an
    /// object; all the others return null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_self_league_info_response_ex")]
    public class s2c_self_league_info_response_ex : global::ProtoBuf.IExtensible
    {
        public s2c_self_league_info_response_ex() {}

        private uint _league_id;
        /// <summary>
        /// Required, so it is written even when it is 0: tag 1 with varint wire type gives key byte
        /// 0x08, and zero adds one more byte, 0x00. A league_id of 300 would take three bytes: 0x08
        /// 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        /// <summary>
        /// The DefaultValue here is default(league_base_info_ex), which is null. A null value is
        /// left off the wire, and a reader that sees no tag 2 keeps the property null. Code that
        /// reads base_info through it must check for null first.
        /// </summary>
        private league_base_info_ex _league_base;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(league_base_info_ex))]
        public league_base_info_ex league_base
        {
            get { return _league_base; }
            set { _league_base = value; }
        }

        /// <summary>
        /// Starts as "" rather than null. A reader that gets no tag 3 therefore sees an empty
        /// string. Because "" also equals the DefaultValue below, an unchanged value is not written
        /// at all.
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
        /// Fields with tags this class does not know go to a throwaway store on read, so they are
        /// dropped and are not echoed back if the object is serialized again.
        /// </summary>
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => createIfMissing ? new global::ProtoBuf.BufferExtension() : null;
    }

    /// <summary>
    /// Request naming one alliance member by member_id, a 32-bit unsigned varint at tag 1. The body
    /// is just that field, so an id below 128 makes a two-byte message.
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

        /// <summary>
        /// Returns null whatever createIfMissing is, so this instance never holds a store of extra
        /// fields. When it is written, nothing is added after the declared members.
        /// </summary>
        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply to c2s_league_transfer_request. error_code sits at tag 1 and member_id at tag 2,
    /// carrying the member id back, and the optional reverce string sits at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_transfer_response")]
    public class s2c_league_transfer_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_transfer_response() {}

        private int _error_code;
        /// <summary>
        /// A signed int sent as a plain varint (TwosComplement, not ZigZag). 0 costs one value
        /// byte, but a negative code such as -1 is sign-extended to 64 bits and takes ten value
        /// bytes.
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
        /// <summary>
        /// Optional with DefaultValue "": an empty string is skipped on write, and a message
        /// without tag 3 reads back as "".
        /// </summary>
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
    /// Request with no members. An instance serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_impeach_info_request")]
    public class c2s_league_impeach_info_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_impeach_info_request() {}

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply to c2s_league_impeach_info_request. It carries two required signed ints,
    /// last_logout_time and impeach_cost, and then an optional reverce string at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_impeach_info_response")]
    public class s2c_league_impeach_info_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_impeach_info_response() {}

        private int _last_logout_time;
        /// <summary>
        /// Signed 32-bit value, so it can hold up to 2147483647. Nothing in this class states its
        /// unit. As a required field it is written even at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"last_logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_logout_time
        {
            get { return _last_logout_time; }
            set { _last_logout_time = value; }
        }

        private int _impeach_cost;
        /// <summary>
        /// impeach_cost is required, so 0 is sent explicitly as 0x10 0x00 rather than left out. A
        /// reader can therefore tell a zero cost from an older message that had no such field only
        /// by the tag being present.
        /// </summary>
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
    /// Request with an empty body. Like c2s_league_impeach_info_request it writes no bytes at all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_impeach_request")]
    public class c2s_league_impeach_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_impeach_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code at tag 1 and reverce at tag 2. Here reverce uses tag 2 rather than the
    /// tag 3 it has in the other replies, so the tag number for a same-named field differs from
    /// message to message.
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
        /// <summary>
        /// Optional string at tag 2, so its key byte is 0x12. When it holds "" it is not written.
        /// </summary>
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
    /// Empty request; its body is zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_gift_info_request")]
    public class c2s_league_gift_info_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_gift_info_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply carrying a list of AllianceGift entries at tag 1 and an optional reverce string at tag
    /// 2. It has no error field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_gift_info_response")]
    public class s2c_league_gift_info_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_gift_info_response() {}

        /// <summary>
        /// The list has no setter; protobuf-net adds each decoded entry to this same instance.
        /// Entries are not packed: each is written as its own key byte 0x0A, a length and then the
        /// entry's bytes. An empty list writes nothing, and reading into an instance that already
        /// holds entries appends after them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AllianceGift> _gift_list = new global::System.Collections.Generic.List<AllianceGift>();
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
    /// Request naming one gift by this_id, a signed 64-bit id at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_open_league_gift_request")]
    public class c2s_open_league_gift_request : global::ProtoBuf.IExtensible
    {
        public c2s_open_league_gift_request() {}

        private long _this_id;
        /// <summary>
        /// long sent as a varint. Positive ids take one to nine bytes, growing by one byte for
        /// every seven bits (an id of 1000 takes two), and a negative id takes ten bytes.
        /// </summary>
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
    /// Reply to c2s_open_league_gift_request. It returns error_code, the same this_id, the gift as
    /// gift_info at tag 3, and an optional reverce at tag 4.
    /// </summary>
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

        private AllianceGift _gift_info;
        /// <summary>
        /// Starts as null and has no initializer. A reply read without tag 3 leaves it null, so
        /// callers must check before they use it.
        /// </summary>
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
    /// Request naming one gift by this_id, laid out like c2s_open_league_gift_request: a single
    /// long at tag 1.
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
    /// Reply to c2s_clear_league_gift_request. It has error_code at tag 1, this_id at tag 2 and
    /// optional reverce at tag 3, and it carries no gift data.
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
        /// <summary>
        /// The same this_id that was sent, so a reply can be tied to the gift it concerns when
        /// several clear requests are outstanding.
        /// </summary>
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
    /// Empty request that names no gift; its body is zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_clear_all_league_gift_request")]
    public class c2s_clear_all_league_gift_request : global::ProtoBuf.IExtensible
    {
        public c2s_clear_all_league_gift_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with only error_code (tag 1) and optional reverce (tag 2). Nothing in it lists which
    /// gifts were affected.
    /// </summary>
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
    /// Request with one required signed int, shop_type, at tag 1.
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

    /// <summary>
    /// Reply that sends shop_type back at tag 1 and a list of ShopRecord entries at tag 2. It has
    /// no error field and no reverce.
    /// </summary>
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
        /// Getter-only list filled in place on read; each ShopRecord goes out under its own key
        /// byte 0x12. With no records the message is just the shop_type field.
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
    /// Request whose only member is the optional string reverse. Left at "", it is not written, so
    /// the body is zero bytes.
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

    /// <summary>
    /// Reply with the nested LeagueShopInfo at tag 1 and errcode at tag 2, in that order. The error
    /// field here is named errcode, not error_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_group_shop_response")]
    public class s2c_league_group_shop_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_group_shop_response() {}

        private LeagueShopInfo _gpshopRecords;
        /// <summary>
        /// Required reference with no initializer, so it starts null. A reader that gets no tag 1
        /// leaves it null.
        /// </summary>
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
    /// Request naming one item by item_id, an unsigned varint at tag 1.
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

    /// <summary>
    /// Reply that returns item_id at tag 1 and errcode at tag 2. The key comes before the error
    /// field, the reverse of most replies here.
    /// </summary>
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
    /// Request naming one item by item_id at tag 1, the same layout as
    /// c2s_league_group_shop_join_request.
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

    /// <summary>
    /// Reply that returns item_id at tag 1 and a list of LeaugeShopMemberInfo entries at tag 2. It
    /// has no error field.
    /// </summary>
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
        /// Filled in place on read. The list can arrive empty, and then only item_id is on the
        /// wire.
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
    /// Notification carrying a suggested alliance. It has four required members: id, name, tag and
    /// flag.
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
        /// Unlike most strings in this file, this has no "" initializer, so it starts null. Reading
        /// a message without tag 2 leaves it null.
        /// </summary>
        private string _league_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name
        {
            get { return _league_name; }
            set { _league_name = value; }
        }

        /// <summary>
        /// Also starts null, for the same reason as league_name. Code that shows it should allow
        /// for null.
        /// </summary>
        private string _league_tag;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag
        {
            get { return _league_tag; }
            set { _league_tag = value; }
        }

        private league_flag_info _league_flag;
        /// <summary>
        /// Required nested league_flag_info, written as a length-prefixed message under key byte
        /// 0x22. It starts null.
        /// </summary>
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
    /// Request whose only member is the optional string reserve. At its default "" nothing is
    /// written.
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

    /// <summary>
    /// Reply with one repeated field, help_record, at tag 1. It carries no error field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_fight_help_response")]
    public class s2c_league_fight_help_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_fight_help_response() {}

        /// <summary>
        /// Getter-only list; each LeagueFailedHelp entry is written separately and appended on
        /// read.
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

    /// <summary>
    /// Notification carrying a single LeagueFailedHelp at tag 1, the same element type the list
    /// reply above uses.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_fight_help_ntf")]
    public class s2c_league_fight_help_ntf : global::ProtoBuf.IExtensible
    {
        public s2c_league_fight_help_ntf() {}

        private LeagueFailedHelp _help_record;
        /// <summary>
        /// Required nested record that starts null. A notification read without tag 1 leaves it
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_record", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LeagueFailedHelp help_record
        {
            get { return _help_record; }
            set { _help_record = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    //领取联盟增援
    //序列通道：Request_LeagueDoFightHelp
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

    /// <summary>
    /// Reply to c2s_league_do_fight_help_request. help_id comes first at tag 1 and error_code
    /// second at tag 2, which is the opposite of the usual error-first order. Both are signed ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_do_fight_help_response")]
    public class s2c_league_do_fight_help_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_do_fight_help_response() {}

        private int _help_id;
        /// <summary>
        /// Signed int, matching the request's help_id, so the value decodes the same on both sides.
        /// </summary>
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

    //请求改变联盟自动招募入盟条件
    //序列通道：Request_ChangeAutoRecuitCondtion
    //注意 说明：
    // need_power最小值：20000
    // need_level最小值：10
    /// <summary>
    /// need_level and need_power are the new conditions for automatic recruiting. Both are
    /// required, so 0 is sent explicitly instead of being left out.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_change_auto_recuit_condtion_request")]
    public class c2s_league_change_auto_recuit_condtion_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_change_auto_recuit_condtion_request() {}

        private int _need_level;
        /// <summary>
        /// 通过等级
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"need_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int need_level
        {
            // A level such as 10 fits in one varint byte, so this field costs two bytes on the
            // wire: 0x08 0x0A.
            get { return _need_level; }
            set { _need_level = value; }
        }

        private int _need_power;
        /// <summary>
        /// 拒绝战力
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"need_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int need_power
        {
            // A power of 20000 needs three varint bytes: 0xA0 0x9C 0x01 after the key 0x10. Any
            // value from 16384 to 2097151 takes three bytes.
            get { return _need_power; }
            set { _need_power = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply to the auto-recruit condition change. It gives error_id at tag 1 and then need_level
    /// and need_power at tags 2 and 3, so the client can display the values the reply reports.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_change_auto_recuit_condtion_response")]
    public class s2c_league_change_auto_recuit_condtion_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_change_auto_recuit_condtion_response() {}

        private int _error_id;
        /// <summary>
        /// The error field in this reply is named error_id, not error_code; it is a signed int at
        /// tag 1.
        /// </summary>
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
    /// Request naming one player by user_id. Here user_id is a 32-bit uint, while
    /// league_member_info and several help requests carry user ids as 64-bit ulong.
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

    /// <summary>
    /// Reply to c2s_league_invite_request, with error_id at tag 1 and the same user_id at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_invite_response")]
    public class s2c_league_invite_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_invite_response() {}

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
    /// Request with no members; zero-byte body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_invite_list_request")]
    public class c2s_league_invite_list_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_invite_list_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply holding a list of LeagueInvitInfo entries at tag 1 and nothing else.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_invite_list_response")]
    public class s2c_league_invite_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_invite_list_response() {}

        /// <summary>
        /// Filled in place on read; an empty list means the message body is zero bytes.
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

    //被邀请后操作
    //序列通道：Request_beInvitedOpt
    /// <summary>
    /// This request answers one invitation, chosen by league_id. opt carries the player's choice.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_be_invited_opt_request")]
    public class c2s_league_be_invited_opt_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_be_invited_opt_request() {}

        private uint _league_id;
        /// <summary>
        /// 操作请求的联盟Id
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id
        {
            get { return _league_id; }
            set { _league_id = value; }
        }

        private uint _opt;
        /// <summary>
        /// 操作类型 1 同意 2 拒绝
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint opt
        {
            get { return _opt; }
            set { _opt = value; }
        }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// An RGB color plus a color_type, as four required signed ints at tags 1–4. Example: (0, 255,
    /// 128, 0) encodes as 08 00, 10 FF 01, 18 80 01, 20 00, which is ten bytes, because 255 and 128
    /// each need two varint bytes. Nothing in the class limits the channels to 0–255.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ColorInfo")]
    public class ColorInfo : global::ProtoBuf.IExtensible
    {
        public ColorInfo() {}

        private int _color_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"color_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color_type { get { return _color_type; } set { _color_type = value; } }
        private int _color_r;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"color_r", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color_r { get { return _color_r; } set { _color_r = value; } }
        private int _color_g;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"color_g", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color_g { get { return _color_g; } set { _color_g = value; } }
        private int _color_b;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"color_b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color_b { get { return _color_b; } set { _color_b = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Alliance flag: four required ints (form, pattern, icon, effect) and three optional ColorInfo
    /// values. Each color is a length-prefixed nested message, and a null color is simply not
    /// written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_flag_info")]
    public class league_flag_info : global::ProtoBuf.IExtensible
    {
        public league_flag_info() {}

        private int _flag_form;
        /// <summary>
        /// Required, so 0 is written explicitly; the same holds for flag_pattern, flag_icon and
        /// flag_effect.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"flag_form", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag_form { get { return _flag_form; } set { _flag_form = value; } }
        private int _flag_pattern;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"flag_pattern", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag_pattern { get { return _flag_pattern; } set { _flag_pattern = value; } }
        /// <summary>
        /// Optional and null by default. A flag read without tag 3 has no first background color,
        /// so the drawing code must handle null.
        /// </summary>
        private ColorInfo _flag_bf_color1 = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flag_bf_color1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ColorInfo flag_bf_color1 { get { return _flag_bf_color1; } set { _flag_bf_color1 = value; } }
        private ColorInfo _flag_bf_color2 = null;
        /// <summary>
        /// Second optional background color at tag 4; it behaves like flag_bf_color1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"flag_bf_color2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ColorInfo flag_bf_color2 { get { return _flag_bf_color2; } set { _flag_bf_color2 = value; } }
        private int _flag_icon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"flag_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag_icon { get { return _flag_icon; } set { _flag_icon = value; } }
        private ColorInfo _flag_icon_color = null;
        /// <summary>
        /// Optional icon color at tag 6. It sits between the required flag_icon (tag 5) and
        /// flag_effect (tag 7); tag order in the class does not affect decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"flag_icon_color", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ColorInfo flag_icon_color { get { return _flag_icon_color; } set { _flag_icon_color = value; } }
        private int _flag_effect;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"flag_effect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flag_effect { get { return _flag_effect; } set { _flag_effect = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One rank entry: a numeric level, its display name and an is_default value, all required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_rank_info")]
    public class league_rank_info : global::ProtoBuf.IExtensible
    {
        public league_rank_info() {}

        private int _rank_level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_level { get { return _rank_level; } set { _rank_level = value; } }
        private string _rank_name = "";
        /// <summary>
        /// Required and starting "", so an unnamed rank still goes on the wire as key 0x12 plus a
        /// zero length byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rank_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string rank_name { get { return _rank_name; } set { _rank_name = value; } }
        private int _is_default;
        /// <summary>
        /// An int rather than a bool, so the wire can carry any number here. Code that tests it
        /// decides which values count as set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"is_default", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_default { get { return _is_default; } set { _is_default = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Full alliance profile with twenty members at tags 1–20. Tags 1–15 fit a one-byte key, but
    /// tags 16–20 need two: for example max_count at tag 20 has the key bytes 0xA0 0x01. Only
    /// league_emblem is optional; every other scalar and string is always written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_base_info")]
    public class league_base_info : global::ProtoBuf.IExtensible
    {
        public league_base_info() {}

        private uint _league_id;
        /// <summary>
        /// 32-bit unsigned id, the same width most messages in this file use for league_id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private uint _league_kingdom;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_kingdom { get { return _league_kingdom; } set { _league_kingdom = value; } }
        private string _league_name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name { get { return _league_name; } set { _league_name = value; } }
        private string _league_tag = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag { get { return _league_tag; } set { _league_tag = value; } }
        private string _league_title = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_title { get { return _league_title; } set { _league_title = value; } }
        private int _league_level;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_level { get { return _league_level; } set { _league_level = value; } }
        private league_flag_info _league_emblem = null;
        /// <summary>
        /// Optional nested flag, null unless set or read. It is the only member of this class that
        /// can be missing from the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"league_emblem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info league_emblem { get { return _league_emblem; } set { _league_emblem = value; } }
        private string _league_declar = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"league_declar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_declar { get { return _league_declar; } set { _league_declar = value; } }
        private int _league_createtime;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"league_createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_createtime { get { return _league_createtime; } set { _league_createtime = value; } }
        private int _league_autoaccept;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"league_autoaccept", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_autoaccept { get { return _league_autoaccept; } set { _league_autoaccept = value; } }
        private int _league_power;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_power { get { return _league_power; } set { _league_power = value; } }
        private int _league_mbercount;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"league_mbercount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_mbercount { get { return _league_mbercount; } set { _league_mbercount = value; } }
        private readonly global::System.Collections.Generic.List<league_rank_info> _league_rank = new global::System.Collections.Generic.List<league_rank_info>();
        /// <summary>
        /// Repeated league_rank_info entries at tag 13, each under key byte 0x6A with its own
        /// length. The list is read in place and can be empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, Name=@"league_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<league_rank_info> league_rank { get { return _league_rank; } }
        private ulong _leader_userid;
        /// <summary>
        /// 64-bit unsigned user id. A large id can take up to ten varint bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"leader_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong leader_userid { get { return _leader_userid; } set { _leader_userid = value; } }
        private string _leader_name = "";
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leader_name { get { return _leader_name; } set { _leader_name = value; } }
        private int _leader_power;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"leader_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_power { get { return _leader_power; } set { _leader_power = value; } }
        private int _leader_iconid;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"leader_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_iconid { get { return _leader_iconid; } set { _leader_iconid = value; } }
        private int _league_language;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_language { get { return _league_language; } set { _league_language = value; } }
        private int _league_army_color;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"league_army_color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_army_color { get { return _league_army_color; } set { _league_army_color = value; } }
        private int _max_count;
        /// <summary>
        /// Tag 20, so its key takes two bytes (0xA0 0x01) before the varint value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_count { get { return _max_count; } set { _max_count = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Wraps league_base_info with a protocol_state int and a required reverse string. base_info is
    /// optional and stays null when absent. It is the type of
    /// s2c_self_league_info_response_ex.league_base.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_base_info_ex")]
    public class league_base_info_ex : global::ProtoBuf.IExtensible
    {
        public league_base_info_ex() {}

        private league_base_info _base_info = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_base_info base_info { get { return _base_info; } set { _base_info = value; } }
        private int _protocol_state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"protocol_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int protocol_state { get { return _protocol_state; } set { _protocol_state = value; } }
        private string _reverse = "";
        /// <summary>
        /// Required, unlike the optional reverce/reverse strings in the request and reply classes
        /// above, so even "" is written as 0x1A 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reverse { get { return _reverse; } set { _reverse = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// A shorter alliance record with fourteen fields: ids, names, leader data, member count,
    /// is_applyed and max_num. Only league_emblem is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_simple_info")]
    public class league_simple_info : global::ProtoBuf.IExtensible
    {
        public league_simple_info() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private string _league_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name { get { return _league_name; } set { _league_name = value; } }
        private string _league_tag = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag { get { return _league_tag; } set { _league_tag = value; } }
        private league_flag_info _league_emblem = null;
        /// <summary>
        /// Optional flag; a null value is left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"league_emblem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info league_emblem { get { return _league_emblem; } set { _league_emblem = value; } }
        private string _league_declar = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_declar", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_declar { get { return _league_declar; } set { _league_declar = value; } }
        private int _league_power;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_power { get { return _league_power; } set { _league_power = value; } }
        private ulong _leader_userid;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"leader_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong leader_userid { get { return _leader_userid; } set { _leader_userid = value; } }
        private string _leader_name = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leader_name { get { return _leader_name; } set { _leader_name = value; } }
        private int _leader_power;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"leader_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_power { get { return _leader_power; } set { _leader_power = value; } }
        private int _leader_iconid;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"leader_iconid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leader_iconid { get { return _leader_iconid; } set { _leader_iconid = value; } }
        private int _league_language;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_language { get { return _league_language; } set { _league_language = value; } }
        private int _league_mbercount;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"league_mbercount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_mbercount { get { return _league_mbercount; } set { _league_mbercount = value; } }
        private int _is_applyed;
        /// <summary>
        /// Int field is_applyed; like is_default, any number can come over the wire and the reading
        /// code gives it meaning.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"is_applyed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int is_applyed { get { return _is_applyed; } set { _is_applyed = value; } }
        private int _max_num;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"max_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_num { get { return _max_num; } set { _max_num = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One alliance member: ids, name, rank, stats, login times and a list of ints in race_list.
    /// All scalars and strings are required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_member_info")]
    public class league_member_info : global::ProtoBuf.IExtensible
    {
        public league_member_info() {}

        private ulong _user_id;
        /// <summary>
        /// 64-bit user id, while the member's league_id at tag 3 is 32-bit.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        private string _user_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string user_name { get { return _user_name; } set { _user_name = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private int _rank_level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_level { get { return _rank_level; } set { _rank_level = value; } }
        private int _kill_num;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"kill_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kill_num { get { return _kill_num; } set { _kill_num = value; } }
        private int _head_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"head_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int head_id { get { return _head_id; } set { _head_id = value; } }
        private string _sign_info = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"sign_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sign_info { get { return _sign_info; } set { _sign_info = value; } }
        private int _user_power;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"user_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int user_power { get { return _user_power; } set { _user_power = value; } }
        private int _last_logout_time;
        /// <summary>
        /// Signed 32-bit time values; the class fixes no unit or epoch. As required fields they are
        /// written even at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"last_logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_logout_time { get { return _last_logout_time; } set { _last_logout_time = value; } }
        private int _last_login_time;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int last_login_time { get { return _last_login_time; } set { _last_login_time = value; } }
        private readonly global::System.Collections.Generic.List<int> _race_list = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Repeated int at tag 11 and not packed: each value gets its own key byte 0x58. Three
        /// values 1, 2, 3 thus take six bytes: 58 01 58 02 58 03. A negative value would take ten
        /// bytes on its own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name=@"race_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> race_list { get { return _race_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One application to join: applicant id, name, icon, sign text, power, kill count and time,
    /// all required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_apply_info")]
    public class league_apply_info : global::ProtoBuf.IExtensible
    {
        public league_apply_info() {}

        private ulong _apply_id;
        /// <summary>
        /// 64-bit id; it is the same width as reply_id in c2s_approval_join_league_request.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"apply_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong apply_id { get { return _apply_id; } set { _apply_id = value; } }
        private string _apply_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"apply_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string apply_name { get { return _apply_name; } set { _apply_name = value; } }
        private int _apply_icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"apply_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int apply_icon { get { return _apply_icon; } set { _apply_icon = value; } }
        private string _apply_sign = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"apply_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string apply_sign { get { return _apply_sign; } set { _apply_sign = value; } }
        private int _apply_power;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"apply_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int apply_power { get { return _apply_power; } set { _apply_power = value; } }
        private int _apply_killnum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"apply_killnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int apply_killnum { get { return _apply_killnum; } set { _apply_killnum = value; } }
        private int _apply_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"apply_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int apply_time { get { return _apply_time; } set { _apply_time = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Three required ints: cur_boom, max_boom and recover_speed. Nothing here checks that cur_boom
    /// stays within max_boom.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_boom_info")]
    public class league_boom_info : global::ProtoBuf.IExtensible
    {
        public league_boom_info() {}

        private int _cur_boom;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cur_boom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_boom { get { return _cur_boom; } set { _cur_boom = value; } }
        private int _max_boom;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"max_boom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_boom { get { return _max_boom; } set { _max_boom = value; } }
        private int _recover_speed;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"recover_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int recover_speed { get { return _recover_speed; } set { _recover_speed = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One building entry: type and level as unsigned varints at tags 1 and 2. A level such as 5
    /// makes the entry four bytes long.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_build_info")]
    public class league_build_info : global::ProtoBuf.IExtensible
    {
        public league_build_info() {}

        private uint _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint type { get { return _type; } set { _type = value; } }
        private uint _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint level { get { return _level; } set { _level = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Alliance castle: state, grid position, a list of league_build_info and a kingdom number.
    /// build is repeated at tag 4 between the scalars.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_castle_info")]
    public class league_castle_info : global::ProtoBuf.IExtensible
    {
        public league_castle_info() {}

        private int _state;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int state { get { return _state; } set { _state = value; } }
        private int _grid_x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_x { get { return _grid_x; } set { _grid_x = value; } }
        private int _grid_y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_y { get { return _grid_y; } set { _grid_y = value; } }
        private readonly global::System.Collections.Generic.List<league_build_info> _build = new global::System.Collections.Generic.List<league_build_info>();
        /// <summary>
        /// Filled in place on read; each building is a nested message under key 0x22.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"build", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<league_build_info> build { get { return _build; } }
        private int _kingdom;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kingdom { get { return _kingdom; } set { _kingdom = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One position record: leaguer_type and grid x/y as signed ints. A negative coordinate would
    /// take ten bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_coord_info")]
    public class league_coord_info : global::ProtoBuf.IExtensible
    {
        public league_coord_info() {}

        private int _leaguer_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"leaguer_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leaguer_type { get { return _leaguer_type; } set { _leaguer_type = value; } }
        private int _grid_x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_x { get { return _grid_x; } set { _grid_x = value; } }
        private int _grid_y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int grid_y { get { return _grid_y; } set { _grid_y = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Eight required ulong values, a *_cur and a *_fur for each of food, wood, stone and iron, at
    /// tags 1–8. Each is a varint, so a value of 1000000 takes three bytes after its key.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_donate_price_info")]
    public class league_donate_price_info : global::ProtoBuf.IExtensible
    {
        public league_donate_price_info() {}

        private ulong _food_cur;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"food_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong food_cur { get { return _food_cur; } set { _food_cur = value; } }
        private ulong _food_fur;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"food_fur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong food_fur { get { return _food_fur; } set { _food_fur = value; } }
        private ulong _wood_cur;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wood_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong wood_cur { get { return _wood_cur; } set { _wood_cur = value; } }
        private ulong _wood_fur;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"wood_fur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong wood_fur { get { return _wood_fur; } set { _wood_fur = value; } }
        private ulong _stone_cur;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"stone_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong stone_cur { get { return _stone_cur; } set { _stone_cur = value; } }
        private ulong _stone_fur;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"stone_fur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong stone_fur { get { return _stone_fur; } set { _stone_fur = value; } }
        private ulong _iron_cur;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"iron_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong iron_cur { get { return _iron_cur; } set { _iron_cur = value; } }
        private ulong _iron_fur;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"iron_fur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong iron_fur { get { return _iron_fur; } set { _iron_fur = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One help request: 13 required fields covering the ids, operation, position index, config id,
    /// applicant, counters and hero data. help_id is a 64-bit ulong, the same width as the help_id
    /// list in c2s_league_help_afford_request and the help_id in
    /// s2c_league_help_time_reduce_notify.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"league_help_info")]
    public class league_help_info : global::ProtoBuf.IExtensible
    {
        public league_help_info() {}

        private ulong _help_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong help_id { get { return _help_id; } set { _help_id = value; } }
        private uint _city_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }
        private int _operate_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int operate_type { get { return _operate_type; } set { _operate_type = value; } }
        private int _pox_index;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pox_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pox_index { get { return _pox_index; } set { _pox_index = value; } }
        private int _config_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int config_id { get { return _config_id; } set { _config_id = value; } }
        private ulong _applicant_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"applicant_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong applicant_id { get { return _applicant_id; } set { _applicant_id = value; } }
        private string _applicant_name = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"applicant_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string applicant_name { get { return _applicant_name; } set { _applicant_name = value; } }
        private int _rank_level;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_level { get { return _rank_level; } set { _rank_level = value; } }
        private int _cur_help_count;
        /// <summary>
        /// cur_help_count and max_help_count are independent ints; nothing in the class keeps the
        /// current count within the maximum.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"cur_help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_help_count { get { return _cur_help_count; } set { _cur_help_count = value; } }
        private int _max_help_count;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"max_help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_help_count { get { return _max_help_count; } set { _max_help_count = value; } }
        private int _hero_level;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"hero_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero_level { get { return _hero_level; } set { _hero_level = value; } }
        private string _hero_name = "";
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"hero_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string hero_name { get { return _hero_name; } set { _hero_name = value; } }
        private int _hero_face;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"hero_face", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero_face { get { return _hero_face; } set { _hero_face = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Castle summary keyed by a uint league_id. Here league_flag is a plain string at tag 3, not a
    /// league_flag_info message as in other records.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LeagueCastleInfo")]
    public class LeagueCastleInfo : global::ProtoBuf.IExtensible
    {
        public LeagueCastleInfo() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private string _leagueName = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leagueName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leagueName { get { return _leagueName; } set { _leagueName = value; } }
        private string _league_flag = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_flag { get { return _league_flag; } set { _league_flag = value; } }
        private int _league_Lv;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_Lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_Lv { get { return _league_Lv; } set { _league_Lv = value; } }
        private int _gridX;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gridX { get { return _gridX; } set { _gridX = value; } }
        private int _gridY;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gridY { get { return _gridY; } set { _gridY = value; } }
        private int _isLose;
        /// <summary>
        /// Int used for isLose; any number can be carried, not just 0 and 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"isLose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isLose { get { return _isLose; } set { _isLose = value; } }
        private string _fighter_tag = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"fighter_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fighter_tag { get { return _fighter_tag; } set { _fighter_tag = value; } }
        private string _extend = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string extend { get { return _extend; } set { _extend = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Four required fields: league_tag, posx, posy and kingdom_id. LeagueFightInfo uses it as
    /// lcastle_defender.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LeagueCastleFightInfo")]
    public class LeagueCastleFightInfo : global::ProtoBuf.IExtensible
    {
        public LeagueCastleFightInfo() {}

        private string _league_tag = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag { get { return _league_tag; } set { _league_tag = value; } }
        private int _posx;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posx { get { return _posx; } set { _posx = value; } }
        private int _posy;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int posy { get { return _posy; } set { _posy = value; } }
        private int _kingdom_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kingdom_id { get { return _kingdom_id; } set { _kingdom_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Other-alliance record with twelve fields, ending in an optional league_flag at tag 12. Both
    /// s2c_get_league_enemy_list_response and s2c_get_league_friend_list_response use it as their
    /// element type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnemyLeagueInfo")]
    public class EnemyLeagueInfo : global::ProtoBuf.IExtensible
    {
        public EnemyLeagueInfo() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private string _league_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name { get { return _league_name; } set { _league_name = value; } }
        private string _league_tag = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag { get { return _league_tag; } set { _league_tag = value; } }
        private int _league_lv;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_lv { get { return _league_lv; } set { _league_lv = value; } }
        private int _leaguecastle_x;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"leaguecastle_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leaguecastle_x { get { return _leaguecastle_x; } set { _leaguecastle_x = value; } }
        private int _leaguecastle_y;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"leaguecastle_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leaguecastle_y { get { return _leaguecastle_y; } set { _leaguecastle_y = value; } }
        private int _kingdom_id;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kingdom_id { get { return _kingdom_id; } set { _kingdom_id = value; } }
        private int _league_power;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_power { get { return _league_power; } set { _league_power = value; } }
        private int _league_language;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_language { get { return _league_language; } set { _league_language = value; } }
        private int _protocol_state;
        /// <summary>
        /// Signed int paired with the protocol_content string; league_base_info_ex carries a field
        /// of the same name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"protocol_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int protocol_state { get { return _protocol_state; } set { _protocol_state = value; } }
        private string _protocol_content = "";
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"protocol_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string protocol_content { get { return _protocol_content; } set { _protocol_content = value; } }
        private league_flag_info _league_flag = null;
        /// <summary>
        /// Optional flag, null unless present on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info league_flag { get { return _league_flag; } set { _league_flag = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One past war: the other alliance's name, tag, level, power and language, then result, an
    /// optional flag and end_time.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HistoryWarInfo")]
    public class HistoryWarInfo : global::ProtoBuf.IExtensible
    {
        public HistoryWarInfo() {}

        private string _league_name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name { get { return _league_name; } set { _league_name = value; } }
        private string _league_tag = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag { get { return _league_tag; } set { _league_tag = value; } }
        private int _league_lv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_lv { get { return _league_lv; } set { _league_lv = value; } }
        private int _league_power;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_power { get { return _league_power; } set { _league_power = value; } }
        private int _league_language;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_language { get { return _league_language; } set { _league_language = value; } }
        private int _result;
        /// <summary>
        /// Signed int result; the class gives no meaning to particular values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result { get { return _result; } set { _result = value; } }
        private league_flag_info _league_flag = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info league_flag { get { return _league_flag; } set { _league_flag = value; } }
        private int _end_time;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int end_time { get { return _end_time; } set { _end_time = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Mass (group march) summary: id and state, optional castle and target messages, timing ints,
    /// and two uint pairs, allow_army/cur_army and total_march/cur_march.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mass_Base_Info")]
    public class Mass_Base_Info : global::ProtoBuf.IExtensible
    {
        public Mass_Base_Info() {}

        private uint _mass_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mass_id { get { return _mass_id; } set { _mass_id = value; } }
        private uint _mass_state;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mass_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mass_state { get { return _mass_state; } set { _mass_state = value; } }
        private CastleInfo _castle = null;
        /// <summary>
        /// Optional nested values; castle and target stay null when their tags are absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"castle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CastleInfo castle { get { return _castle; } set { _castle = value; } }
        private PointInfo _target = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PointInfo target { get { return _target; } set { _target = value; } }
        private int _total_time;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"total_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_time { get { return _total_time; } set { _total_time = value; } }
        private int _left_time;
        /// <summary>
        /// Signed ints total_time and left_time; nothing here checks left_time against total_time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time { get { return _left_time; } set { _left_time = value; } }
        private uint _allow_army;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"allow_army", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint allow_army { get { return _allow_army; } set { _allow_army = value; } }
        private uint _cur_army;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"cur_army", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cur_army { get { return _cur_army; } set { _cur_army = value; } }
        private uint _total_march;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"total_march", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint total_march { get { return _total_march; } set { _total_march = value; } }
        private uint _cur_march;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"cur_march", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint cur_march { get { return _cur_march; } set { _cur_march = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Combines one Mass_Base_Info with a list of MarchInfo entries. The summary is optional, so it
    /// can be null while the list still has entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mass_Info")]
    public class Mass_Info : global::ProtoBuf.IExtensible
    {
        public Mass_Info() {}

        private Mass_Base_Info _mass_info = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mass_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Mass_Base_Info mass_info { get { return _mass_info; } set { _mass_info = value; } }
        private readonly global::System.Collections.Generic.List<MarchInfo> _march_info = new global::System.Collections.Generic.List<MarchInfo>();
        /// <summary>
        /// Each MarchInfo is appended on read and written under key 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"march_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MarchInfo> march_info { get { return _march_info; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One fight entry: fight_type, then six optional participants (player or mass attacker;
    /// player, castle, tribe or zone defender) and two time ints. Nothing in this class says which
    /// participants go with which fight_type, so a reader must null-check each one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LeagueFightInfo")]
    public class LeagueFightInfo : global::ProtoBuf.IExtensible
    {
        public LeagueFightInfo() {}

        private int _fight_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fight_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight_type { get { return _fight_type; } set { _fight_type = value; } }
        private PlayerFightInfo _player_attacker = null;
        /// <summary>
        /// Optional attacker; player_attacker and mass_attacker are separate fields, and either can
        /// be null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerFightInfo player_attacker { get { return _player_attacker; } set { _player_attacker = value; } }
        private Mass_Base_Info _mass_attacker = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mass_attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Mass_Base_Info mass_attacker { get { return _mass_attacker; } set { _mass_attacker = value; } }
        private PlayerFightInfo _player_defender = null;
        /// <summary>
        /// Four optional defender slots at tags 4–7 (player, castle, tribe, zone), each null when
        /// absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"player_defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerFightInfo player_defender { get { return _player_defender; } set { _player_defender = value; } }
        private LeagueCastleFightInfo _lcastle_defender = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lcastle_defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LeagueCastleFightInfo lcastle_defender { get { return _lcastle_defender; } set { _lcastle_defender = value; } }
        private TribeGroundInfo _tribe_defender = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tribe_defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TribeGroundInfo tribe_defender { get { return _tribe_defender; } set { _tribe_defender = value; } }
        private ZoneGroundInfo _zone_defender = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"zone_defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ZoneGroundInfo zone_defender { get { return _zone_defender; } set { _zone_defender = value; } }
        private int _left_time;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time { get { return _left_time; } set { _left_time = value; } }
        private int _init_time;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"init_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int init_time { get { return _init_time; } set { _init_time = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One technology: type, id, level, points, status and reward_item, all required signed ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LeagueTechnology")]
    public class LeagueTechnology : global::ProtoBuf.IExtensible
    {
        public LeagueTechnology() {}

        private int _tech_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"tech_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tech_type { get { return _tech_type; } set { _tech_type = value; } }
        private int _tech_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tech_id { get { return _tech_id; } set { _tech_id = value; } }
        private int _tech_level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tech_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tech_level { get { return _tech_level; } set { _tech_level = value; } }
        private int _tech_point;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"tech_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tech_point { get { return _tech_point; } set { _tech_point = value; } }
        private int _tech_status;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tech_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int tech_status { get { return _tech_status; } set { _tech_status = value; } }
        private int _reward_item;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"reward_item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward_item { get { return _reward_item; } set { _reward_item = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One ranking row: league name, leader name, optional flag, scores and a signed int league_id
    /// at tag 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderLeagueData")]
    public class OrderLeagueData : global::ProtoBuf.IExtensible
    {
        public OrderLeagueData() {}

        private string _league_name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name { get { return _league_name; } set { _league_name = value; } }
        private string _leader_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leader_name { get { return _leader_name; } set { _leader_name = value; } }
        private league_flag_info _flag_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flag_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info flag_info { get { return _flag_info; } set { _flag_info = value; } }
        private int _scores;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int scores { get { return _scores; } set { _scores = value; } }
        private int _league_id;
        /// <summary>
        /// Signed int here, whereas most records carry league_id as uint; it holds values up to
        /// 2147483647.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_id { get { return _league_id; } set { _league_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// One search result: a signed int league_id, the name, an optional flag, the leader, tag,
    /// power, member count, language and max_num.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchLeagueInfo")]
    public class SearchLeagueInfo : global::ProtoBuf.IExtensible
    {
        public SearchLeagueInfo() {}

        private int _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_id { get { return _league_id; } set { _league_id = value; } }
        private string _league_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_name { get { return _league_name; } set { _league_name = value; } }
        private league_flag_info _league_flag = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"league_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info league_flag { get { return _league_flag; } set { _league_flag = value; } }
        private string _leader_name = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leader_name { get { return _leader_name; } set { _leader_name = value; } }
        private string _league_tag = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"league_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_tag { get { return _league_tag; } set { _league_tag = value; } }
        private int _league_power;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"league_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_power { get { return _league_power; } set { _league_power = value; } }
        private int _member_num;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_num { get { return _member_num; } set { _member_num = value; } }
        private int _language;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int language { get { return _language; } set { _language = value; } }
        private int _max_num;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"max_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_num { get { return _max_num; } set { _max_num = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Wrapper around a list of SearchLeagueInfo, so a whole list can sit in one optional field, as
    /// in s2c_get_block_player_and_league_response.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SearchLeagueList")]
    public class SearchLeagueList : global::ProtoBuf.IExtensible
    {
        public SearchLeagueList() {}

        private readonly global::System.Collections.Generic.List<SearchLeagueInfo> _league_info = new global::System.Collections.Generic.List<SearchLeagueInfo>();
        /// <summary>
        /// In-place list; a wrapper with no entries writes zero bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"league_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SearchLeagueInfo> league_info { get { return _league_info; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// No caller names a value of this enum; EnumPassthru keeps whatever number the server sends.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"WarRecordType", EnumPassthru = true)]
    public enum WarRecordType
    {
    }

    /// <summary>
    /// No caller names a value of this enum; EnumPassthru keeps whatever number the server sends.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SubMailTypeLeague", EnumPassthru = true)]
    public enum SubMailTypeLeague
    {
    }

    /// <summary>
    /// One war record: a WarRecordType kind, attacker and defender names and tags, a result, a
    /// time, the x/y position and kindom_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WarRecord")]
    public class WarRecord : global::ProtoBuf.IExtensible
    {
        public WarRecord() {}

        private WarRecordType _war_type;
        /// <summary>
        /// The enum declares no members, so the number read here is kept as it arrived. A new
        /// instance holds 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"war_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public WarRecordType war_type { get { return _war_type; } set { _war_type = value; } }
        private string _attacker = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"attacker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string attacker { get { return _attacker; } set { _attacker = value; } }
        private string _attack_tag = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"attack_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string attack_tag { get { return _attack_tag; } set { _attack_tag = value; } }
        private string _defender = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string defender { get { return _defender; } set { _defender = value; } }
        private string _defend_tag = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"defend_tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string defend_tag { get { return _defend_tag; } set { _defend_tag = value; } }
        private int _war_result;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"war_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int war_result { get { return _war_result; } set { _war_result = value; } }
        private int _war_time;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"war_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int war_time { get { return _war_time; } set { _war_time = value; } }
        private int _fight_x;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"fight_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight_x { get { return _fight_x; } set { _fight_x = value; } }
        private int _fight_y;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"fight_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fight_y { get { return _fight_y; } set { _fight_y = value; } }
        private int _kindom_id;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"kindom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kindom_id { get { return _kindom_id; } set { _kindom_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Barracks entry: armsId, createnumber and donateNumber as uint, then createTimer and
    /// buildnumber as int. Here armsId is uint, while s2c_alliance_barracks_create_arms_response
    /// carries armsId as int.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AllianceBarracksInfo")]
    public class AllianceBarracksInfo : global::ProtoBuf.IExtensible
    {
        public AllianceBarracksInfo() {}

        private uint _armsId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"armsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint armsId { get { return _armsId; } set { _armsId = value; } }
        private uint _createnumber;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"createnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint createnumber { get { return _createnumber; } set { _createnumber = value; } }
        private uint _donateNumber;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"donateNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint donateNumber { get { return _donateNumber; } set { _donateNumber = value; } }
        private int _createTimer;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"createTimer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int createTimer { get { return _createTimer; } set { _createTimer = value; } }
        private int _buildnumber;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"buildnumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildnumber { get { return _buildnumber; } set { _buildnumber = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Asks to start a mass from castle_id toward target_grid_x/target_grid_y with an optional
    /// ManyArmy and a hero_id. waitingSecond and reserve are required uint values, so both are
    /// always sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Create_Mass_Request")]
    public class c2s_Create_Mass_Request : global::ProtoBuf.IExtensible
    {
        public c2s_Create_Mass_Request() {}

        private uint _castle_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"castle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint castle_id { get { return _castle_id; } set { _castle_id = value; } }
        private int _target_grid_x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int target_grid_x { get { return _target_grid_x; } set { _target_grid_x = value; } }
        private int _target_grid_y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int target_grid_y { get { return _target_grid_y; } set { _target_grid_y = value; } }
        private ManyArmy _army_list = null;
        /// <summary>
        /// Optional army message; if it is null nothing is written for tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"army_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ManyArmy army_list { get { return _army_list; } set { _army_list = value; } }
        private uint _hero_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint hero_id { get { return _hero_id; } set { _hero_id = value; } }
        private uint _waitingSecond;
        /// <summary>
        /// Unsigned, so it cannot express a negative wait.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"waitingSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint waitingSecond { get { return _waitingSecond; } set { _waitingSecond = value; } }
        private uint _reserve;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint reserve { get { return _reserve; } set { _reserve = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply to c2s_Create_Mass_Request, despite the c2s prefix: error_code plus an optional
    /// Mass_Info.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Create_Mass_response")]
    public class c2s_Create_Mass_response : global::ProtoBuf.IExtensible
    {
        public c2s_Create_Mass_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private Mass_Info _mass_info = null;
        /// <summary>
        /// Null when the reply has no tag 2; check it before reading mass_info or march_info
        /// inside.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mass_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Mass_Info mass_info { get { return _mass_info; } set { _mass_info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Requests one mass by mass_id; reserve is required, so it is always written even at 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_Mass_Request")]
    public class c2s_Get_Mass_Request : global::ProtoBuf.IExtensible
    {
        public c2s_Get_Mass_Request() {}

        private uint _mass_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mass_id { get { return _mass_id; } set { _mass_id = value; } }
        private uint _reserve;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint reserve { get { return _reserve; } set { _reserve = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and an optional Mass_Info, the same shape as c2s_Create_Mass_response.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_Mass_response")]
    public class c2s_Get_Mass_response : global::ProtoBuf.IExtensible
    {
        public c2s_Get_Mass_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private Mass_Info _mass_info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mass_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Mass_Info mass_info { get { return _mass_info; } set { _mass_info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Join request: an optional nested c2s_march_request at tag 1, plus item_id and usenum as
    /// required uint values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Join_Mass_request")]
    public class c2s_Join_Mass_request : global::ProtoBuf.IExtensible
    {
        public c2s_Join_Mass_request() {}

        private c2s_march_request _march_req = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"march_req", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public c2s_march_request march_req { get { return _march_req; } set { _march_req = value; } }
        private uint _item_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint item_id { get { return _item_id; } set { _item_id = value; } }
        private uint _usenum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"usenum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint usenum { get { return _usenum; } set { _usenum = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply to c2s_Join_Mass_request: an optional c2s_march_response and an optional Mass_Info
    /// named march_info. Either one can be null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Join_Mass_response")]
    public class c2s_Join_Mass_response : global::ProtoBuf.IExtensible
    {
        public c2s_Join_Mass_response() {}

        private c2s_march_response _response = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public c2s_march_response response { get { return _response; } set { _response = value; } }
        private Mass_Info _march_info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"march_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Mass_Info march_info { get { return _march_info; } set { _march_info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Operation on a mass: mass_id, operationType and reserve, all required uint values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Mass_Operation_request")]
    public class c2s_Mass_Operation_request : global::ProtoBuf.IExtensible
    {
        public c2s_Mass_Operation_request() {}

        private uint _mass_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mass_id { get { return _mass_id; } set { _mass_id = value; } }
        private uint _operationType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"operationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint operationType { get { return _operationType; } set { _operationType = value; } }
        private uint _reserve;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint reserve { get { return _reserve; } set { _reserve = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply that returns mass_id, operationType and reserve. error_code is a uint here, unlike the
    /// signed error fields in other replies, so it cannot carry a negative value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Mass_Operation_response")]
    public class s2c_Mass_Operation_response : global::ProtoBuf.IExtensible
    {
        public s2c_Mass_Operation_response() {}

        private uint _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _mass_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint mass_id { get { return _mass_id; } set { _mass_id = value; } }
        private uint _operationType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"operationType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint operationType { get { return _operationType; } set { _operationType = value; } }
        private uint _reserve;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint reserve { get { return _reserve; } set { _reserve = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with an empty body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Get_LeagueCastle_Empty_Point_Request")]
    public class c2s_Get_LeagueCastle_Empty_Point_Request : global::ProtoBuf.IExtensible
    {
        public c2s_Get_LeagueCastle_Empty_Point_Request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_id at tag 1 and pos_x/pos_y at tags 2 and 3. The coordinates are written
    /// even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Get_LeagueCastle_Empty_Point_Response")]
    public class s2c_Get_LeagueCastle_Empty_Point_Response : global::ProtoBuf.IExtensible
    {
        public s2c_Get_LeagueCastle_Empty_Point_Response() {}

        private int _error_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_id { get { return _error_id; } set { _error_id = value; } }
        private int _pos_x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos_x { get { return _pos_x; } set { _pos_x = value; } }
        private int _pos_y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos_y { get { return _pos_y; } set { _pos_y = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Sets a color by color_id for league_id, also sending the 64-bit role_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_Set_leagueColor_request")]
    public class c2s_Set_leagueColor_request : global::ProtoBuf.IExtensible
    {
        public c2s_Set_leagueColor_request() {}

        private ulong _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong role_id { get { return _role_id; } set { _role_id = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private uint _color_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"color_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint color_id { get { return _color_id; } set { _color_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply that returns league_id and color_id after error_code. role_id is not sent back.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_Set_leagueColor_response")]
    public class s2c_Set_leagueColor_response : global::ProtoBuf.IExtensible
    {
        public s2c_Set_leagueColor_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private uint _color_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"color_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint color_id { get { return _color_id; } set { _color_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Empty request; zero-byte body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_all_league_technology_request")]
    public class c2s_all_league_technology_request : global::ProtoBuf.IExtensible
    {
        public c2s_all_league_technology_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and a list of LeagueTechnology entries. On a failed call the list can
    /// be empty while error_code is set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_all_league_technology_response")]
    public class s2c_all_league_technology_response : global::ProtoBuf.IExtensible
    {
        public s2c_all_league_technology_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<LeagueTechnology> _tech_list = new global::System.Collections.Generic.List<LeagueTechnology>();
        /// <summary>
        /// Each technology is written as its own nested message under key 0x12 and appended on
        /// read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"tech_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LeagueTechnology> tech_list { get { return _tech_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Its only member is a required signed int, reverse, so even 0 is sent, making a two-byte
    /// body: 08 00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_alliance_barracks_create_arms_request")]
    public class c2s_alliance_barracks_create_arms_request : global::ProtoBuf.IExtensible
    {
        public c2s_alliance_barracks_create_arms_request() {}

        private int _reverse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reverse { get { return _reverse; } set { _reverse = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with four required ints: error_code, armsId, createTimer and createNumber.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_alliance_barracks_create_arms_response")]
    public class s2c_alliance_barracks_create_arms_response : global::ProtoBuf.IExtensible
    {
        public s2c_alliance_barracks_create_arms_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _armsId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"armsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int armsId { get { return _armsId; } set { _armsId = value; } }
        private int _createTimer;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"createTimer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int createTimer { get { return _createTimer; } set { _createTimer = value; } }
        private int _createNumber;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"createNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int createNumber { get { return _createNumber; } set { _createNumber = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with city_id (uint) and a required int, reverse.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_alliance_barracks_info_request")]
    public class c2s_alliance_barracks_info_request : global::ProtoBuf.IExtensible
    {
        public c2s_alliance_barracks_info_request() {}

        private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }
        private int _reverse;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reverse { get { return _reverse; } set { _reverse = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, a list of AllianceBarracksInfo, the same city_id, and
    /// cur_hire/max_hire ints. The list sits at tag 2, between error_code and city_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_alliance_barracks_info_response")]
    public class s2c_alliance_barracks_info_response : global::ProtoBuf.IExtensible
    {
        public s2c_alliance_barracks_info_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<AllianceBarracksInfo> _barracks_info = new global::System.Collections.Generic.List<AllianceBarracksInfo>();
        /// <summary>
        /// Filled in place on read; may be empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"barracks_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AllianceBarracksInfo> barracks_info { get { return _barracks_info; } }
        private uint _city_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }
        private int _cur_hire;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cur_hire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_hire { get { return _cur_hire; } set { _cur_hire = value; } }
        private int _max_hire;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"max_hire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_hire { get { return _max_hire; } set { _max_hire = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Answers one application: league_id, the applicant's reply_id (ulong) and an int reply_type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_approval_join_league_request")]
    public class c2s_approval_join_league_request : global::ProtoBuf.IExtensible
    {
        public c2s_approval_join_league_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private ulong _reply_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reply_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong reply_id { get { return _reply_id; } set { _reply_id = value; } }
        private int _reply_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reply_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reply_type { get { return _reply_type; } set { _reply_type = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, the same reply_id and an int results.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_approval_join_league_response")]
    public class s2c_approval_join_league_response : global::ProtoBuf.IExtensible
    {
        public s2c_approval_join_league_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private ulong _reply_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reply_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong reply_id { get { return _reply_id; } set { _reply_id = value; } }
        private int _results;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"results", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int results { get { return _results; } set { _results = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with opt_type, block_type and opt_id (ulong). The same three fields come back in the
    /// reply.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_block_player_or_league_request")]
    public class c2s_block_player_or_league_request : global::ProtoBuf.IExtensible
    {
        public c2s_block_player_or_league_request() {}

        private int _opt_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int opt_type { get { return _opt_type; } set { _opt_type = value; } }
        private int _block_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"block_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int block_type { get { return _block_type; } set { _block_type = value; } }
        private ulong _opt_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"opt_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong opt_id { get { return _opt_id; } set { _opt_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply that returns opt_type, block_type and opt_id after error_code, at tags 2–4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_block_player_or_league_response")]
    public class s2c_block_player_or_league_response : global::ProtoBuf.IExtensible
    {
        public s2c_block_player_or_league_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _opt_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int opt_type { get { return _opt_type; } set { _opt_type = value; } }
        private int _block_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"block_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int block_type { get { return _block_type; } set { _block_type = value; } }
        private ulong _opt_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"opt_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong opt_id { get { return _opt_id; } set { _opt_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply holding two optional wrappers, player_list (SearchPlayerList) and league_list
    /// (SearchLeagueList). Either can be null, and it has no error field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_block_player_and_league_response")]
    public class s2c_get_block_player_and_league_response : global::ProtoBuf.IExtensible
    {
        public s2c_get_block_player_and_league_response() {}

        private SearchPlayerList _player_list = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SearchPlayerList player_list { get { return _player_list; } set { _player_list = value; } }
        private SearchLeagueList _league_list = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SearchLeagueList league_list { get { return _league_list; } set { _league_list = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Sets the description text league_des for league_id. The string is required, so even "" is
    /// sent as a zero-length value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_change_league_describe_request")]
    public class c2s_change_league_describe_request : global::ProtoBuf.IExtensible
    {
        public c2s_change_league_describe_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private string _league_des = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_des", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_des { get { return _league_des; } set { _league_des = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and league_des; the text is required, so it is present even when
    /// empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_change_league_describe_response")]
    public class s2c_change_league_describe_response : global::ProtoBuf.IExtensible
    {
        public s2c_change_league_describe_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private string _league_des = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_des", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string league_des { get { return _league_des; } set { _league_des = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request carrying role_id, city_id and target_role_id as ulong values and resource_type as
    /// uint. city_id is 64-bit here, while other messages carry city_id as uint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_donate_info_request")]
    public class c2s_league_donate_info_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_donate_info_request() {}

        private ulong _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong role_id { get { return _role_id; } set { _role_id = value; } }
        private ulong _city_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong city_id { get { return _city_id; } set { _city_id = value; } }
        private ulong _target_role_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong target_role_id { get { return _target_role_id; } set { _target_role_id = value; } }
        private uint _resource_type;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"resource_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint resource_type { get { return _resource_type; } set { _resource_type = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with march details (time, target kingdom and grid, march_type), res_Tax/res_max ints,
    /// an optional league_donate_price_info and price_update_ltime.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_donate_info_response")]
    public class s2c_league_donate_info_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_donate_info_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _march_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"march_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int march_time { get { return _march_time; } set { _march_time = value; } }
        private uint _target_kingdom;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"target_kingdom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint target_kingdom { get { return _target_kingdom; } set { _target_kingdom = value; } }
        private int _target_grid_x;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"target_grid_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int target_grid_x { get { return _target_grid_x; } set { _target_grid_x = value; } }
        private int _target_grid_y;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"target_grid_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int target_grid_y { get { return _target_grid_y; } set { _target_grid_y = value; } }
        private uint _march_type;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"march_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint march_type { get { return _march_type; } set { _march_type = value; } }
        private int _res_Tax;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"res_Tax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res_Tax { get { return _res_Tax; } set { _res_Tax = value; } }
        private int _res_max;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"res_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int res_max { get { return _res_max; } set { _res_max = value; } }
        private league_donate_price_info _price = null;
        /// <summary>
        /// Optional price block; a null value means tag 9 is absent and the reader keeps null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_donate_price_info price { get { return _price; } set { _price = value; } }
        private int _price_update_ltime;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"price_update_ltime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int price_update_ltime { get { return _price_update_ltime; } set { _price_update_ltime = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Answers a friendship request: a signed int league_id and an int answer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_friendly_answer_request")]
    public class c2s_league_friendly_answer_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_friendly_answer_request() {}

        private int _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_id { get { return _league_id; } set { _league_id = value; } }
        private int _answer;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"answer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int answer { get { return _answer; } set { _answer = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with only error_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_friendly_answer_response")]
    public class s2c_league_friendly_answer_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_friendly_answer_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request naming one alliance by league_id (uint).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_get_castle_request")]
    public class c2s_league_get_castle_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_get_castle_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and an optional league_castle_info; info stays null when tag 2 is
    /// absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_get_castle_response")]
    public class s2c_league_get_castle_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_get_castle_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private league_castle_info _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_castle_info info { get { return _info; } set { _info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request for league_id with a list of 64-bit help_id values at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_help_afford_request")]
    public class c2s_league_help_afford_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_help_afford_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private readonly global::System.Collections.Generic.List<ulong> _help_id = new global::System.Collections.Generic.List<ulong>();
        /// <summary>
        /// Repeated ulong, not packed: each id gets key byte 0x10. Three ids below 128 therefore
        /// take six bytes, and an empty list adds none.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> help_id { get { return _help_id; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with five required ints: error_code, boom, contribute, mochen and reserve.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_help_afford_response")]
    public class s2c_league_help_afford_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_help_afford_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _boom;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"boom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int boom { get { return _boom; } set { _boom = value; } }
        private int _contribute;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int contribute { get { return _contribute; } set { _contribute = value; } }
        private int _mochen;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"mochen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mochen { get { return _mochen; } set { _mochen = value; } }
        private int _reserve;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reserve { get { return _reserve; } set { _reserve = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with city_id, user_id (ulong), league_id and a signed int hero_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_help_apply_hero_request")]
    public class c2s_league_help_apply_hero_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_help_apply_hero_request() {}

        private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private int _hero_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero_id { get { return _hero_id; } set { _hero_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply that returns all four request fields after error_code, moved up one tag each (2–5).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_help_apply_hero_response")]
    public class s2c_league_help_apply_hero_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_help_apply_hero_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _city_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private int _hero_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero_id { get { return _hero_id; } set { _hero_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with city_id, user_id, league_id, pos_index, config_id and operate_type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_help_apply_request")]
    public class c2s_league_help_apply_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_help_apply_request() {}

        private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private int _pos_index;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos_index { get { return _pos_index; } set { _pos_index = value; } }
        private int _config_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int config_id { get { return _config_id; } set { _config_id = value; } }
        private int _operate_type;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int operate_type { get { return _operate_type; } set { _operate_type = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply that returns all six request fields after error_code, at tags 2–7.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_help_apply_response")]
    public class s2c_league_help_apply_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_help_apply_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _city_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private int _pos_index;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"pos_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos_index { get { return _pos_index; } set { _pos_index = value; } }
        private int _config_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int config_id { get { return _config_id; } set { _config_id = value; } }
        private int _operate_type;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int operate_type { get { return _operate_type; } set { _operate_type = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with league_id, user_id and an int type, all required.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_help_list_request")]
    public class c2s_league_help_list_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_help_list_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, a list of league_help_info and the same type at tag 3, after the
    /// list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_help_list_response")]
    public class s2c_league_help_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_help_list_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<league_help_info> _help_list = new global::System.Collections.Generic.List<league_help_info>();
        /// <summary>
        /// Each entry is a nested league_help_info appended on read; the list may be empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"help_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<league_help_info> help_list { get { return _help_list; } }
        private int _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type { get { return _type; } set { _type = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with league_id and user_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_help_num_request")]
    public class c2s_league_help_num_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_help_num_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with three ints, help_count, has_time_help and new_card_help, and no error field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_help_num_response")]
    public class s2c_league_help_num_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_help_num_response() {}

        private int _help_count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"help_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int help_count { get { return _help_count; } set { _help_count = value; } }
        private int _has_time_help;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"has_time_help", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int has_time_help { get { return _has_time_help; } set { _has_time_help = value; } }
        private int _new_card_help;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"new_card_help", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int new_card_help { get { return _new_card_help; } set { _new_card_help = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Notification with city_id, a 64-bit help_id, help_user_name, config_id, operate_type and
    /// time_left.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_help_time_reduce_notify")]
    public class s2c_league_help_time_reduce_notify : global::ProtoBuf.IExtensible
    {
        public s2c_league_help_time_reduce_notify() {}

        private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }
        private ulong _help_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"help_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong help_id { get { return _help_id; } set { _help_id = value; } }
        private string _help_user_name = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"help_user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string help_user_name { get { return _help_user_name; } set { _help_user_name = value; } }
        private int _config_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int config_id { get { return _config_id; } set { _config_id = value; } }
        private int _operate_type;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int operate_type { get { return _operate_type; } set { _operate_type = value; } }
        private int _time_left;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"time_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time_left { get { return _time_left; } set { _time_left = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with a signed int league_id and a required content string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_make_friendly_request")]
    public class c2s_league_make_friendly_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_make_friendly_request() {}

        private int _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_id { get { return _league_id; } set { _league_id = value; } }
        private string _content = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content { get { return _content; } set { _content = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with only error_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_make_friendly_response")]
    public class s2c_league_make_friendly_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_make_friendly_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with a signed int league_id and a required content string, the same layout as
    /// c2s_league_make_friendly_request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_make_peace_request")]
    public class c2s_league_make_peace_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_make_peace_request() {}

        private int _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_id { get { return _league_id; } set { _league_id = value; } }
        private string _content = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content { get { return _content; } set { _content = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with only error_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_make_peace_response")]
    public class s2c_league_make_peace_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_make_peace_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request naming one alliance by league_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_member_info_request")]
    public class c2s_league_member_info_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_member_info_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, league_id and a list of league_member_info at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_member_info_response")]
    public class s2c_league_member_info_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_member_info_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private readonly global::System.Collections.Generic.List<league_member_info> _member_list = new global::System.Collections.Generic.List<league_member_info>();
        /// <summary>
        /// Filled in place on read; each member goes under key byte 0x1A with its own length.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"member_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<league_member_info> member_list { get { return _member_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Answers a peace request: a signed int league_id and an int answer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_peace_answer_request")]
    public class c2s_league_peace_answer_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_peace_answer_request() {}

        private int _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_id { get { return _league_id; } set { _league_id = value; } }
        private int _answer;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"answer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int answer { get { return _answer; } set { _answer = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with only error_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_peace_answer_response")]
    public class s2c_league_peace_answer_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_peace_answer_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with league_id and an int opt_type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_recruit_member_request")]
    public class c2s_league_recruit_member_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_recruit_member_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private int _opt_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int opt_type { get { return _opt_type; } set { _opt_type = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply that returns opt_type after error_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_recruit_member_response")]
    public class s2c_league_recruit_member_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_recruit_member_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _opt_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int opt_type { get { return _opt_type; } set { _opt_type = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with only a signed int league_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_relieve_friend_request")]
    public class c2s_league_relieve_friend_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_relieve_friend_request() {}

        private int _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int league_id { get { return _league_id; } set { _league_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with only error_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_relieve_friend_response")]
    public class s2c_league_relieve_friend_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_relieve_friend_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Buys item_id with a signed int item_count. A count of 10 is one varint byte; a negative
    /// count would take ten.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_shop_buy_item_request")]
    public class c2s_league_shop_buy_item_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_shop_buy_item_request() {}

        private uint _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint item_id { get { return _item_id; } set { _item_id = value; } }
        private int _item_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_count { get { return _item_count; } set { _item_count = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and a list of shop_item entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_shop_buy_item_response")]
    public class s2c_league_shop_buy_item_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_shop_buy_item_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<shop_item> _item_list = new global::System.Collections.Generic.List<shop_item>();
        /// <summary>
        /// Appended on read; each shop_item is a separate nested message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<shop_item> item_list { get { return _item_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Empty request; zero-byte body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_technology_base_info_request")]
    public class c2s_league_technology_base_info_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_technology_base_info_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, refresh_time, one optional league_tech and a list sys_tech of
    /// LeagueTechnology entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_technology_base_info_response")]
    public class s2c_league_technology_base_info_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_technology_base_info_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _refresh_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refresh_time { get { return _refresh_time; } set { _refresh_time = value; } }
        private LeagueTechnology _league_tech = null;
        /// <summary>
        /// Optional single entry, null when tag 3 is absent; it is kept apart from the sys_tech
        /// list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"league_tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LeagueTechnology league_tech { get { return _league_tech; } set { _league_tech = value; } }
        private readonly global::System.Collections.Generic.List<LeagueTechnology> _sys_tech = new global::System.Collections.Generic.List<LeagueTechnology>();
        [global::ProtoBuf.ProtoMember(4, Name=@"sys_tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LeagueTechnology> sys_tech { get { return _sys_tech; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Its only member is a required uint, reverse, so the body is at least two bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_upgrade_request")]
    public class c2s_league_upgrade_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_upgrade_request() {}

        private uint _reverse;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reverse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint reverse { get { return _reverse; } set { _reverse = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, cur_level and max_level.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_upgrade_response")]
    public class s2c_league_upgrade_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_upgrade_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _cur_level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cur_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cur_level { get { return _cur_level; } set { _cur_level = value; } }
        private int _max_level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"max_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_level { get { return _max_level; } set { _max_level = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Empty request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_league_war_record_request")]
    public class c2s_league_war_record_request : global::ProtoBuf.IExtensible
    {
        public c2s_league_war_record_request() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply holding a list of WarRecord entries and nothing else.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_war_record_response")]
    public class s2c_league_war_record_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_war_record_response() {}

        private readonly global::System.Collections.Generic.List<WarRecord> _record_list = new global::System.Collections.Generic.List<WarRecord>();
        /// <summary>
        /// Filled in place on read. Each WarRecord brings its own war_type value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"record_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<WarRecord> record_list { get { return _record_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request naming league_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_refulsh_league_system_tech_request")]
    public class c2s_refulsh_league_system_tech_request : global::ProtoBuf.IExtensible
    {
        public c2s_refulsh_league_system_tech_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, league_id and a list sys_tech of LeagueTechnology entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_refulsh_league_system_tech_response")]
    public class s2c_refulsh_league_system_tech_response : global::ProtoBuf.IExtensible
    {
        public s2c_refulsh_league_system_tech_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private readonly global::System.Collections.Generic.List<LeagueTechnology> _sys_tech = new global::System.Collections.Generic.List<LeagueTechnology>();
        [global::ProtoBuf.ProtoMember(3, Name=@"sys_tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LeagueTechnology> sys_tech { get { return _sys_tech; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Search request: an int search_type and a required search_name string.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_search_player_or_league_request")]
    public class c2s_search_player_or_league_request : global::ProtoBuf.IExtensible
    {
        public c2s_search_player_or_league_request() {}

        private int _search_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"search_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int search_type { get { return _search_type; } set { _search_type = value; } }
        private string _search_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"search_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string search_name { get { return _search_name; } set { _search_name = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply that returns search_type with two lists, players at tag 2 and leagues at tag 3. Either
    /// list can be empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_search_player_or_league_response")]
    public class s2c_search_player_or_league_response : global::ProtoBuf.IExtensible
    {
        public s2c_search_player_or_league_response() {}

        private int _search_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"search_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int search_type { get { return _search_type; } set { _search_type = value; } }
        private readonly global::System.Collections.Generic.List<SearchPlayerInfo> _player_list = new global::System.Collections.Generic.List<SearchPlayerInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SearchPlayerInfo> player_list { get { return _player_list; } }
        private readonly global::System.Collections.Generic.List<SearchLeagueInfo> _league_list = new global::System.Collections.Generic.List<SearchLeagueInfo>();
        [global::ProtoBuf.ProtoMember(3, Name=@"league_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SearchLeagueInfo> league_list { get { return _league_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Paged search: the same two fields as c2s_search_player_or_league_request plus a required int
    /// page at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_search_player_or_league_requestEx")]
    public class c2s_search_player_or_league_requestEx : global::ProtoBuf.IExtensible
    {
        public c2s_search_player_or_league_requestEx() {}

        private int _search_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"search_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int search_type { get { return _search_type; } set { _search_type = value; } }
        private string _search_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"search_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string search_name { get { return _search_name; } set { _search_name = value; } }
        private int _page;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page { get { return _page; } set { _page = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Paged reply: search_type, search_name, page, an int total, then player and league lists at
    /// tags 5 and 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_search_player_or_league_responseEx")]
    public class s2c_search_player_or_league_responseEx : global::ProtoBuf.IExtensible
    {
        public s2c_search_player_or_league_responseEx() {}

        private int _search_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"search_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int search_type { get { return _search_type; } set { _search_type = value; } }
        private string _search_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"search_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string search_name { get { return _search_name; } set { _search_name = value; } }
        private int _page;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page { get { return _page; } set { _page = value; } }
        private int _total;
        /// <summary>
        /// Signed int total; the class does not say whether it counts entries or pages.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total { get { return _total; } set { _total = value; } }
        private readonly global::System.Collections.Generic.List<SearchPlayerInfo> _player_list = new global::System.Collections.Generic.List<SearchPlayerInfo>();
        [global::ProtoBuf.ProtoMember(5, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SearchPlayerInfo> player_list { get { return _player_list; } }
        private readonly global::System.Collections.Generic.List<SearchLeagueInfo> _league_list = new global::System.Collections.Generic.List<SearchLeagueInfo>();
        [global::ProtoBuf.ProtoMember(6, Name=@"league_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SearchLeagueInfo> league_list { get { return _league_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Empty request; zero-byte body. By name it pairs with s2c_self_league_info_response_ex at the
    /// top of the file.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_self_league_info_request_ex")]
    public class c2s_self_league_info_request_ex : global::ProtoBuf.IExtensible
    {
        public c2s_self_league_info_request_ex() {}


        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Mail to an alliance: sender_id (ulong), league_id, and titel and content as required
    /// strings.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_send_League_email_request")]
    public class c2s_send_League_email_request : global::ProtoBuf.IExtensible
    {
        public c2s_send_League_email_request() {}

        private ulong _sender_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"sender_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong sender_id { get { return _sender_id; } set { _sender_id = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private string _titel = "";
        /// <summary>
        /// Required string sent as UTF-8 with a length prefix; "" still costs two bytes, 0x1A 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"titel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string titel { get { return _titel; } set { _titel = value; } }
        private string _content = "";
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content { get { return _content; } set { _content = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with only error_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_send_League_email_response")]
    public class s2c_send_League_email_response : global::ProtoBuf.IExtensible
    {
        public s2c_send_League_email_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request whose only field is an optional league_flag_info. If it is null the body is zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_flag_request")]
    public class c2s_set_league_flag_request : global::ProtoBuf.IExtensible
    {
        public c2s_set_league_flag_request() {}

        private league_flag_info _flag_info = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info flag_info { get { return _flag_info; } set { _flag_info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and an optional flag_info at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_flag_response")]
    public class s2c_set_league_flag_response : global::ProtoBuf.IExtensible
    {
        public s2c_set_league_flag_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private league_flag_info _flag_info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flag_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_flag_info flag_info { get { return _flag_info; } set { _flag_info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with one int, language.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_language_request")]
    public class c2s_set_league_language_request : global::ProtoBuf.IExtensible
    {
        public c2s_set_league_language_request() {}

        private int _language;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int language { get { return _language; } set { _language = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and language.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_language_response")]
    public class s2c_set_league_language_response : global::ProtoBuf.IExtensible
    {
        public s2c_set_league_language_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _language;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"language", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int language { get { return _language; } set { _language = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with league_id, an int opt_type, user_id (ulong) and rank_level.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_member_rank_request")]
    public class c2s_set_league_member_rank_request : global::ProtoBuf.IExtensible
    {
        public c2s_set_league_member_rank_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private int _opt_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"opt_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int opt_type { get { return _opt_type; } set { _opt_type = value; } }
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        private int _rank_level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_level { get { return _rank_level; } set { _rank_level = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, league_id, user_id and rank_level. opt_type is not sent back.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_member_rank_response")]
    public class s2c_set_league_member_rank_response : global::ProtoBuf.IExtensible
    {
        public s2c_set_league_member_rank_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        private int _rank_level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rank_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_level { get { return _rank_level; } set { _rank_level = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with league_id and an optional league_rank_info at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_rank_name_request")]
    public class c2s_set_league_rank_name_request : global::ProtoBuf.IExtensible
    {
        public c2s_set_league_rank_name_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private league_rank_info _rank_info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_rank_info rank_info { get { return _rank_info; } set { _rank_info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, league_id and an optional rank_info, null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_rank_name_response")]
    public class s2c_set_league_rank_name_response : global::ProtoBuf.IExtensible
    {
        public s2c_set_league_rank_name_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private league_rank_info _rank_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_rank_info rank_info { get { return _rank_info; } set { _rank_info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with league_id and tech_id, both uint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_set_league_target_tech_request")]
    public class c2s_set_league_target_tech_request : global::ProtoBuf.IExtensible
    {
        public c2s_set_league_target_tech_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private uint _tech_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint tech_id { get { return _tech_id; } set { _tech_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, league_id and an optional LeagueTechnology.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_league_target_tech_response")]
    public class s2c_set_league_target_tech_response : global::ProtoBuf.IExtensible
    {
        public s2c_set_league_target_tech_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private LeagueTechnology _league_tech = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"league_tech", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LeagueTechnology league_tech { get { return _league_tech; } set { _league_tech = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Request with league_id and tech_id, both uint. Its tech_id is unsigned, while
    /// LeagueTechnology.tech_id is a signed int.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_upgrade_league_tech_request")]
    public class c2s_upgrade_league_tech_request : global::ProtoBuf.IExtensible
    {
        public c2s_upgrade_league_tech_request() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private uint _tech_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tech_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint tech_id { get { return _tech_id; } set { _tech_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, league_id and an optional tech_info.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_upgrade_league_tech_response")]
    public class s2c_upgrade_league_tech_response : global::ProtoBuf.IExtensible
    {
        public s2c_upgrade_league_tech_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private LeagueTechnology _tech_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tech_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LeagueTechnology tech_info { get { return _tech_info; } set { _tech_info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and a list of EnemyLeagueInfo at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_league_enemy_list_response")]
    public class s2c_get_league_enemy_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_get_league_enemy_list_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<EnemyLeagueInfo> _enemy_list = new global::System.Collections.Generic.List<EnemyLeagueInfo>();
        /// <summary>
        /// Filled in place on read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"enemy_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EnemyLeagueInfo> enemy_list { get { return _enemy_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and a list of LeagueFightInfo entries. Each entry has its own optional
    /// participants.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_league_fight_list_response")]
    public class s2c_get_league_fight_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_get_league_fight_list_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<LeagueFightInfo> _fight_list = new global::System.Collections.Generic.List<LeagueFightInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"fight_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LeagueFightInfo> fight_list { get { return _fight_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and a list friend_list that uses the same EnemyLeagueInfo record as
    /// the enemy list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_league_friend_list_response")]
    public class s2c_get_league_friend_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_get_league_friend_list_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<EnemyLeagueInfo> _friend_list = new global::System.Collections.Generic.List<EnemyLeagueInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"friend_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EnemyLeagueInfo> friend_list { get { return _friend_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and a list of HistoryWarInfo entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_league_history_war_list_response")]
    public class s2c_get_league_history_war_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_get_league_history_war_list_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<HistoryWarInfo> _war_list = new global::System.Collections.Generic.List<HistoryWarInfo>();
        [global::ProtoBuf.ProtoMember(2, Name=@"war_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HistoryWarInfo> war_list { get { return _war_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, role_id (ulong) and reverce. Unlike the optional reverce strings
    /// above, this one is required, so "" is still written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_kick_out_League_response")]
    public class s2c_kick_out_League_response : global::ProtoBuf.IExtensible
    {
        public s2c_kick_out_League_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private ulong _role_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong role_id { get { return _role_id; } set { _role_id = value; } }
        private string _reverce = "";
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"reverce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reverce { get { return _reverce; } set { _reverce = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and a list of league_apply_info at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_apply_list_response")]
    public class s2c_league_apply_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_apply_list_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<league_apply_info> _apply_list = new global::System.Collections.Generic.List<league_apply_info>();
        /// <summary>
        /// Filled in place on read; each applicant is a nested message under key 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"apply_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<league_apply_info> apply_list { get { return _apply_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply to c2s_invite_player_list_request: the players the league can invite
    /// (UIAllianceInvitMgr fills its invite tab from player_list).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_invite_player_list_response")]
    public class s2c_invite_player_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_invite_player_list_response() {}

        private readonly global::System.Collections.Generic.List<PlayerInvitInfo> _player_list = new global::System.Collections.Generic.List<PlayerInvitInfo>();
        /// <summary>
        /// Repeated PlayerInvitInfo at tag 1, the only field; an empty list gives a zero-byte body.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"player_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PlayerInvitInfo> player_list { get { return _player_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Withdraws the league's invitation to user_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_revoke_invite_request")]
    public class c2s_revoke_invite_request : global::ProtoBuf.IExtensible
    {
        public c2s_revoke_invite_request() {}

        private uint _user_id;
        /// <summary>
        /// 32-bit unsigned id, matching the user_id in c2s_league_invite_request.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint user_id { get { return _user_id; } set { _user_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_id at tag 1 and the same user_id at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_revoke_invite_response")]
    public class s2c_revoke_invite_response : global::ProtoBuf.IExtensible
    {
        public s2c_revoke_invite_response() {}

        private int _error_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_id { get { return _error_id; } set { _error_id = value; } }
        private uint _user_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint user_id { get { return _user_id; } set { _user_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Asks whether the peace shield may be opened on city_id (sent before a peace item is used
    /// or bought); error_id 0 in the reply lets it go ahead.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_check_open_peace_request")]
    public class c2s_check_open_peace_request : global::ProtoBuf.IExtensible
    {
        public c2s_check_open_peace_request() {}

        private uint _city_id;
        /// <summary>
        /// uint city_id at tag 1, the only field of the request.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_id at tag 1 and the same city_id at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_check_open_peace_response")]
    public class s2c_check_open_peace_response : global::ProtoBuf.IExtensible
    {
        public s2c_check_open_peace_response() {}

        private int _error_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_id { get { return _error_id; } set { _error_id = value; } }
        private uint _city_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id { get { return _city_id; } set { _city_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Notification with league_id and a list of attr_info entries at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_attr_response_ntf")]
    public class s2c_league_attr_response_ntf : global::ProtoBuf.IExtensible
    {
        public s2c_league_attr_response_ntf() {}

        private uint _league_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private readonly global::System.Collections.Generic.List<attr_info> _attr = new global::System.Collections.Generic.List<attr_info>();
        [global::ProtoBuf.ProtoMember(2, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<attr_info> attr { get { return _attr; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply to c2s_league_be_invited_opt_request: error_id, then the same league_id and opt values
    /// at tags 2 and 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_be_invited_opt_response")]
    public class s2c_league_be_invited_opt_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_be_invited_opt_response() {}

        private int _error_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_id { get { return _error_id; } set { _error_id = value; } }
        private uint _league_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"league_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint league_id { get { return _league_id; } set { _league_id = value; } }
        private uint _opt;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint opt { get { return _opt; } set { _opt = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, left_time and a list of shop_item at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_build_shop_list_response")]
    public class s2c_league_build_shop_list_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_build_shop_list_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _left_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int left_time { get { return _left_time; } set { _left_time = value; } }
        private readonly global::System.Collections.Generic.List<shop_item> _item_list = new global::System.Collections.Generic.List<shop_item>();
        [global::ProtoBuf.ProtoMember(3, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<shop_item> item_list { get { return _item_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and an optional league_build_info, null when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_build_upgrade_response")]
    public class s2c_league_build_upgrade_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_build_upgrade_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private league_build_info _league_build = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"league_build", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_build_info league_build { get { return _league_build; } set { _league_build = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code, pos_x, pos_y and kingdom_id, all required ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_castle_rebuild_reponse")]
    public class s2c_league_castle_rebuild_reponse : global::ProtoBuf.IExtensible
    {
        public s2c_league_castle_rebuild_reponse() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private int _pos_x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos_x { get { return _pos_x; } set { _pos_x = value; } }
        private int _pos_y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos_y { get { return _pos_y; } set { _pos_y = value; } }
        private int _kingdom_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"kingdom_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kingdom_id { get { return _kingdom_id; } set { _kingdom_id = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and a list of league_coord_info at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_coord_response")]
    public class s2c_league_coord_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_coord_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private readonly global::System.Collections.Generic.List<league_coord_info> _coord_list = new global::System.Collections.Generic.List<league_coord_info>();
        [global::ProtoBuf.ProtoMember(2, Name=@"coord_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<league_coord_info> coord_list { get { return _coord_list; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with error_code and an optional league_castle_info, the same shape as
    /// s2c_league_get_castle_response.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_create_castle_response")]
    public class s2c_league_create_castle_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_create_castle_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }
        private league_castle_info _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public league_castle_info info { get { return _info; } set { _info = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Reply with only error_code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_league_declare_war_response")]
    public class s2c_league_declare_war_response : global::ProtoBuf.IExtensible
    {
        public s2c_league_declare_war_response() {}

        private int _error_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int error_code { get { return _error_code; } set { _error_code = value; } }

        global::ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => null;
    }

    /// <summary>
    /// Message ids the alliance castle requests are sent under; each value is the same number as in message_id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MSGID")]
    public enum MSGID
    {
        /// <summary>
        /// When a field of this enum type is serialized, protobuf-net writes the ProtoEnum Value,
        /// so 2460 goes out as the varint 0x9C 0x13. Changing a Value changes the number on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_GET_CASTLE_REQUEST", Value=2460)]
        MSGID_C2S_LEAGUE_GET_CASTLE_REQUEST = 2460,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_CREATE_CASTLE_REQUEST", Value=2462)]
        MSGID_C2S_LEAGUE_CREATE_CASTLE_REQUEST = 2462,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_GET_ATTR_REQUEST", Value=2464)]
        MSGID_C2S_LEAGUE_GET_ATTR_REQUEST = 2464,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_UPGRADE_REQUEST", Value=2466)]
        MSGID_C2S_LEAGUE_UPGRADE_REQUEST = 2466,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_DONATE_INFO_REQUEST", Value=2468)]
        MSGID_C2S_LEAGUE_DONATE_INFO_REQUEST = 2468,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_UPGRADE_BUILD_REQUEST", Value=2470)]
        MSGID_C2S_LEAGUE_UPGRADE_BUILD_REQUEST = 2470,

        /// <summary>
        /// Value 2496 breaks the step-of-two run above; each member keeps its own explicit Value,
        /// so gaps do no harm.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_OUTSIDE_RESOURCE_REQUEST", Value=2496)]
        MSGID_C2S_OUTSIDE_RESOURCE_REQUEST = 2496,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_UPGRADE_LEAGUE_TECH_REQUEST", Value=2505)]
        MSGID_C2S_UPGRADE_LEAGUE_TECH_REQUEST = 2505,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_TECHNOLOGY_BASE_INFO_REQUEST", Value=2507)]
        MSGID_C2S_LEAGUE_TECHNOLOGY_BASE_INFO_REQUEST = 2507,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_ALL_LEAGUE_TECHNOLOGY_REQUEST", Value=2509)]
        MSGID_C2S_ALL_LEAGUE_TECHNOLOGY_REQUEST = 2509,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GET_LEAGUE_ENEMY_LIST_REQUEST", Value=2511)]
        MSGID_C2S_GET_LEAGUE_ENEMY_LIST_REQUEST = 2511,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_DECLARE_WAR_REQUEST", Value=2513)]
        MSGID_C2S_LEAGUE_DECLARE_WAR_REQUEST = 2513,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_MAKE_PEACE_REQUEST", Value=2515)]
        MSGID_C2S_LEAGUE_MAKE_PEACE_REQUEST = 2515,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_PEACE_ANSWER_REQUEST", Value=2517)]
        MSGID_C2S_LEAGUE_PEACE_ANSWER_REQUEST = 2517,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GET_LEAGUE_HISTORY_WAR_LIST_REQUEST", Value=2519)]
        MSGID_C2S_GET_LEAGUE_HISTORY_WAR_LIST_REQUEST = 2519,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GET_LEAGUE_FIGHT_LIST_REQUEST", Value=2521)]
        MSGID_C2S_GET_LEAGUE_FIGHT_LIST_REQUEST = 2521,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_CASTLE_REBUILD_REQUEST", Value=2525)]
        MSGID_C2S_LEAGUE_CASTLE_REBUILD_REQUEST = 2525,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_GET_LEAGUE_FRIEND_LIST_REQUEST", Value=2547)]
        MSGID_C2S_GET_LEAGUE_FRIEND_LIST_REQUEST = 2547,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_MAKE_FRIENDLY_REQUEST", Value=2549)]
        MSGID_C2S_LEAGUE_MAKE_FRIENDLY_REQUEST = 2549,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_FRIENDLY_ANSWER_REQUEST", Value=2551)]
        MSGID_C2S_LEAGUE_FRIENDLY_ANSWER_REQUEST = 2551,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_RELIEVE_FRIENDLY_REQUEST", Value=2553)]
        MSGID_C2S_LEAGUE_RELIEVE_FRIENDLY_REQUEST = 2553,

        /// <summary>
        /// Values jump from 2553 to 4201 here. Members must keep distinct Values, because the enum
        /// maps names to these numbers one to one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_ORDER_LIST_REQUEST", Value=4201)]
        MSGID_C2S_ORDER_LIST_REQUEST = 4201,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LOG_LIST_REQUEST", Value=4203)]
        MSGID_C2S_LOG_LIST_REQUEST = 4203,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_LEAGUE_WAR_RECORD_REQUEST", Value=4205)]
        MSGID_C2S_LEAGUE_WAR_RECORD_REQUEST = 4205,

        [global::ProtoBuf.ProtoEnum(Name=@"MSGID_C2S_SELF_ORDER_RANK_REQUEST", Value=4207)]
        MSGID_C2S_SELF_ORDER_RANK_REQUEST = 4207
    }

    /// <summary>
    /// Message ids two alliance requests are sent under; each value is the same number as in message_id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
        /// <summary>
        /// The member names here keep their prefixes as written, including the leading underscore;
        /// only the Value numbers are written.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"_ID_C2S_REFULSH_LEAGUE_SYSTEM_TECH_REQUEST", Value=2503)]
        _ID_C2S_REFULSH_LEAGUE_SYSTEM_TECH_REQUEST = 2503,

        [global::ProtoBuf.ProtoEnum(Name=@"MI_C2S_LEAGUE_TRANSFER_REQUEST", Value=2533)]
        MI_C2S_LEAGUE_TRANSFER_REQUEST = 2533
    }

    /// <summary>
    /// Message ids the mass requests are sent under; each value is the same number as in message_id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MESSAGE_ID")]
    public enum MESSAGE_ID
    {
        /// <summary>
        /// Values from 2739 to 2745 in steps of two.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ID_c2s_Create_Mass_Request", Value=2739)]
        ID_c2s_Create_Mass_Request = 2739,

        [global::ProtoBuf.ProtoEnum(Name=@"ID_c2s_Get_Mass_Request", Value=2741)]
        ID_c2s_Get_Mass_Request = 2741,

        [global::ProtoBuf.ProtoEnum(Name=@"ID_c2s_Join_Mass_request", Value=2743)]
        ID_c2s_Join_Mass_request = 2743,

        [global::ProtoBuf.ProtoEnum(Name=@"ID_C2S_Mass_Operation_Request", Value=2745)]
        ID_C2S_Mass_Operation_Request = 2745
    }

    /// <summary>
    /// Message ids the alliance requests are sent under; each value is the same number as in message_id.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"NetPkgNumType")]
    public enum NetPkgNumType
    {
        /// <summary>
        /// Values from 2400 to 2535, then a jump to 4501 at PKG_Indent_list_request. Each name is
        /// tied to its number by the ProtoEnum Value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Create_request", Value=2400)]
        PKG_League_Create_request = 2400,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Destroy_request", Value=2402)]
        PKG_League_Destroy_request = 2402,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Apply_add_request", Value=2406)]
        PKG_League_Apply_add_request = 2406,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Quit_request", Value=2408)]
        PKG_League_Quit_request = 2408,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Help_apply_request", Value=2412)]
        PKG_League_Help_apply_request = 2412,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Help_list_request", Value=2414)]
        PKG_League_Help_list_request = 2414,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Help_afford_request", Value=2416)]
        PKG_League_Help_afford_request = 2416,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Help_num_request", Value=2418)]
        PKG_League_Help_num_request = 2418,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Member_info_request", Value=2429)]
        PKG_League_Member_info_request = 2429,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Set_League_Rank_Name_request", Value=2431)]
        PKG_Set_League_Rank_Name_request = 2431,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Set_League_Member_Rank_request", Value=2433)]
        PKG_Set_League_Member_Rank_request = 2433,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Member_Recruit_request", Value=2439)]
        PKG_League_Member_Recruit_request = 2439,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Change_League_Describe", Value=2443)]
        PKG_Change_League_Describe = 2443,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Flag_request", Value=2476)]
        PKG_League_Flag_request = 2476,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Search_Player_Or_League_request", Value=2478)]
        PKG_Search_Player_Or_League_request = 2478,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Block_Player_Or_League_request", Value=2480)]
        PKG_Block_Player_Or_League_request = 2480,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Get_Block_Player_And_League_request", Value=2482)]
        PKG_Get_Block_Player_And_League_request = 2482,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_Info_request_ex", Value=2523)]
        PKG_League_Info_request_ex = 2523,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Kick_Out_League_request", Value=2529)]
        PKG_Kick_Out_League_request = 2529,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_self_league_info_request_ex", Value=2531)]
        PKG_self_league_info_request_ex = 2531,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_League_impeach_info_request", Value=2535)]
        PKG_League_impeach_info_request = 2535,

        /// <summary>
        /// Values resume at 4501 after 2535; any new member needs a Value not already used in this
        /// enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Indent_list_request", Value=4501)]
        PKG_Indent_list_request = 4501,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Artware_list_request", Value=4503)]
        PKG_Artware_list_request = 4503,

        [global::ProtoBuf.ProtoEnum(Name=@"PKG_Indent_finish_request", Value=4505)]
        PKG_Indent_finish_request = 4505
    }
}
