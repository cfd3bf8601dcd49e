/*
 * Answers an activation code claim with a signed error_code, the item_list of Reward_Item_Data
 * rewards and the activation_code string itself.
 */
namespace proto.new_message
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"s2c_get_activation_code_response")]
  public class s2c_get_activation_code_response : global::ProtoBuf.IExtensible
  {
    private int _error_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int error_code
    {
      get { return _error_code; }
      set { _error_code = value; }
    }
    /// <summary>
    /// Rewards are repeated field 2, written one tagged entry each, and not at all when the list is
    /// empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto.new_message.Reward_Item_Data> _item_list = new global::System.Collections.Generic.List<proto.new_message.Reward_Item_Data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto.new_message.Reward_Item_Data> item_list
    {
      get { return _item_list; }
    }

    /// <summary>
    /// A required string with no initializer: a freshly built response holds null here, while the
    /// item list already exists.
    /// </summary>
    private string _activation_code;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"activation_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string activation_code
    {
      get { return _activation_code; }
      set { _activation_code = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
