/*
 * Declares a request that carries one required eventAttrID and a response that carries an
 * error_code as field 1 and an eventAttrID as field 2. Both are plain protobuf-net contracts with
 * no logic.
 */
using System;
using proto.new_message;

namespace proto.new_message {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_finish_event_request")]
  public class c2s_finish_event_request : global::ProtoBuf.IExtensible
  {
    private int _eventAttrID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventAttrID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventAttrID
    {
      get { return _eventAttrID; }
      set { _eventAttrID = value; }
    }

    #region Nested types
    #endregion

    /// <summary>
    /// Returning null gives the serializer no place to keep unknown fields. Fields it does not
    /// recognise are skipped on read and are lost if the object is written again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_finish_event_response")]
  public class s2c_finish_event_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }

    /// <summary>
    /// This is field 2 here but field 1 in the request. Each message numbers its own fields, so the
    /// two numbers do not have to line up.
    /// </summary>
    private int _eventAttrID;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"eventAttrID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int eventAttrID
    {
      get { return _eventAttrID; }
      set { _eventAttrID = value; }
    }

    #region Nested types
    #endregion

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return null; }
  }
}
