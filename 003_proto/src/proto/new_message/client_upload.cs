/*
 * Declares a request and a response with the same layout: a required upload_type int as field 1
 * and an optional reserve string as field 2. Neither class holds logic or shared state, and a
 * serializer matches their properties to the peer by field number only.
 */
using System;
using proto.new_message;

namespace proto.new_message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_client_upload_request")]
  public class c2s_client_upload_request : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Because the field is required, it is always written. As a TwosComplement varint, 0 takes one
    /// byte and -1 takes ten.
    /// </summary>
    private int _upload_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"upload_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upload_type
    {
      get { return _upload_type; }
      set { _upload_type = value; }
    }

    /// <summary>
    /// Starting as "" means a read without field 2 leaves an empty string, not null. An empty value
    /// matches DefaultValue(""), so nothing is written for it.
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

    /// <summary>
    /// With null returned here, fields this contract does not declare are skipped on read and not
    /// kept.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_client_upload_response")]
  public class s2c_client_upload_response : global::ProtoBuf.IExtensible
  {

    private int _upload_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"upload_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int upload_type
    {
      get { return _upload_type; }
      set { _upload_type = value; }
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
