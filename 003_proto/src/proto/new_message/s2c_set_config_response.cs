using System;
using proto.new_message;

namespace proto.new_message {
  /// <summary>
  /// Reply to a settings change. Both fields are required, so protobuf-net rejects a message
  /// missing either one when deserializing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_set_config_response")]
  public class s2c_set_config_response : global::ProtoBuf.IExtensible
  {

    private string _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _error_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }


    #region Nested types

    #endregion

    /// <summary>
    /// Extensions are not kept: unknown fields go to a throwaway store on read, so they are dropped
    /// and never written back.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return createIfMissing ? new global::ProtoBuf.BufferExtension() : null; }
  }
}
