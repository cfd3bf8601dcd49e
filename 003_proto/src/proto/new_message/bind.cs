/*
 * Declares two protobuf-net message contracts with the same layout: a required integer bind_type
 * as field 1 and an optional reserve string as field 2. The instances share no state. A serializer
 * fills and reads the properties by field number, so it is the numbers, not the property names,
 * that must agree with the peer.
 */
using System;
using proto.new_message;

namespace proto.new_message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_bind_account_request")]
  public class c2s_bind_account_request : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Because the field is required, it is written on every serialization even when it is 0. It is
    /// a TwosComplement varint, so a negative value such as -1 costs ten bytes.
    /// </summary>
    private int _bind_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bind_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bind_type
    {
      get { return _bind_type; }
      set { _bind_type = value; }
    }

    /// <summary>
    /// The field starts as an empty string, so reading a message that lacks field 2 yields "" and
    /// not null. An empty reserve matches DefaultValue(""), so it is left out when writing.
    /// </summary>
    private string _reserve = string.Empty;
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }


    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_bind_account_response")]
  public class s2c_bind_account_response : global::ProtoBuf.IExtensible
  {

    private int _bind_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bind_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bind_type
    {
      get { return _bind_type; }
      set { _bind_type = value; }
    }

    private string _reserve = string.Empty;
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reserve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string reserve
    {
      get { return _reserve; }
      set { _reserve = value; }
    }

    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}
