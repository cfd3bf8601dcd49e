/*
 * Declares the protobuf-net contract for an account registration request with three required
 * fields: name (tag 1) and password (tag 2) as length-delimited strings, and an account type enum
 * (tag 3) written as a plain varint. Through the IExtensible member, any fields the contract does
 * not recognise are kept in an extension object, so they survive a decode and re-encode.
 */
namespace google_proto.c2s_account_proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_account_register_request")]
    public partial class c2s_account_register_request : global::ProtoBuf.IExtensible
    {
        public c2s_account_register_request() {}

        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _password;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string password
        {
            get { return _password; }
            set { _password = value; }
        }

        private global::google_proto.message_common.account_type _type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::google_proto.message_common.account_type type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Extensible.GetExtensionObject creates the object on first request when
            // createIfMissing is true and stores it back through the ref field.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
