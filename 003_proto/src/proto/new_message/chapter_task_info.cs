namespace proto.new_message
{
  /// <summary>
  /// One task inside a chapter; all three fields are required on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"chapter_task_info")]
  public class chapter_task_info : global::ProtoBuf.IExtensible
  {
    private uint _task_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint task_id
    {
      get { return _task_id; }
      set { _task_id = value; }
    }
    /// <summary>
    /// Signed int, so a negative progress value decodes as is and is not rejected.
    /// </summary>
    private int _task_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"task_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int task_value
    {
      get { return _task_value; }
      set { _task_value = value; }
    }
    private int _task_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"task_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int task_state
    {
      get { return _task_state; }
      set { _task_state = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
