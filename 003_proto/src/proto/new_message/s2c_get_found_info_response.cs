/*
 * Reports found status: a required player_level, an optional found_id and get_list, a list of
 * signed ints.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_found_info_response")]
  public class s2c_get_found_info_response : global::ProtoBuf.IExtensible
  {
    private uint _player_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint player_level
    {
      get { return _player_level; }
      set { _player_level = value; }
    }
    /// <summary>
    /// Optional with default 0, so a found_id of 0 is not written, and an absent field 2 decodes as
    /// 0.
    /// </summary>
    private uint _found_id = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"found_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint found_id
    {
      get { return _found_id; }
      set { _found_id = value; }
    }
    /// <summary>
    /// An unpacked repeated field 3: the list 1, 2 becomes 0x18 0x01 0x18 0x02, four bytes, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _get_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"get_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> get_list
    {
      get { return _get_list; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
