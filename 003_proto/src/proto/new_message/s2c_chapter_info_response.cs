/*
 * Carries chapter data: a required chapter_id, a required chapter_state and the chapter task rows
 * as chapter_task_info entries.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_chapter_info_response")]
  public class s2c_chapter_info_response : global::ProtoBuf.IExtensible
  {
    private uint _chapter_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chapter_id
    {
      get { return _chapter_id; }
      set { _chapter_id = value; }
    }
    /// <summary>
    /// Field 2 sits between the two required scalars. protobuf-net writes in field-number order, so
    /// on the wire the task rows come after chapter_id and before chapter_state, each tagged 0x12;
    /// an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto.new_message.chapter_task_info> _task_list = new global::System.Collections.Generic.List<proto.new_message.chapter_task_info>();
    [global::ProtoBuf.ProtoMember(2, Name=@"task_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.chapter_task_info> task_list
    {
      get { return _task_list; }
    }

    private int _chapter_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chapter_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int chapter_state
    {
      get { return _chapter_state; }
      set { _chapter_state = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
