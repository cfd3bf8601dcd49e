namespace proto.new_message
{
  //获取月卡奖励
  //序列通道：Request_GetMonthCardReward
  /// <summary>
  /// Claims one monthly card reward, chosen by the required card_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"c2s_get_month_card_reward_request")]
  public class c2s_get_month_card_reward_request : global::ProtoBuf.IExtensible
  {
    private uint _card_id;
    /// <summary>
    /// 月卡配置id
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"card_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return null; }
  }
}
