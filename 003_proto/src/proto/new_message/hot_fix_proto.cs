/*
 * Defines protobuf-net contracts for three small exchanges: a reply with an error code and a
 * required info string, a request carrying one uint id answered by an error-only reply, and a
 * fieldless request whose reply lists uint ids. The classes only map fields to tag numbers, and
 * each returns null from GetExtensionObject, so unknown tags are dropped on read.
 */
using System;
using System.Collections.Generic;
namespace proto.new_message
{
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_need_award_response")]
  public class s2c_need_award_response : global::ProtoBuf.IExtensible
  {
    private uint _error_id;
    /// <summary>
    /// No initializer, so info is null until assigned, even though tag 2 is required.
    /// </summary>
    private string _info;
    public s2c_need_award_response() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info
    {
      get { return _info; }
      set { _info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_save_trigger_request")]
  public class c2s_save_trigger_request : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so an id of 0 is still written as the two bytes 08 00.
    /// </summary>
    private uint _id;
    public c2s_save_trigger_request() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_save_trigger_response")]
  public class s2c_save_trigger_response : global::ProtoBuf.IExtensible
  {
    private uint _error_id;
    public s2c_save_trigger_response() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint error_id
    {
      get { return _error_id; }
      set { _error_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  //拉取触发型活动列表
  //序列通道：Request_GetTriggerList
  /// <summary>
  /// Has no fields, so it serializes to zero bytes; only the message type tells the server what is
  /// being asked.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_trigger_list_request")]
  public class c2s_get_trigger_list_request : global::ProtoBuf.IExtensible
  {
    public c2s_get_trigger_list_request() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }

  [Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_trigger_list_response")]
  public class s2c_get_trigger_list_response : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly list whose ids are written one tag-1 varint each, since IsPacked is not set. For
    /// example, [1, 300] encodes as 08 01 08 AC 02, and an empty list makes the response zero bytes
    /// long.
    /// </summary>
    private readonly System.Collections.Generic.List<uint> _list = new System.Collections.Generic.List<uint>();
    public s2c_get_trigger_list_response() {}
    
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public System.Collections.Generic.List<uint> list
    {
      get { return _list; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
