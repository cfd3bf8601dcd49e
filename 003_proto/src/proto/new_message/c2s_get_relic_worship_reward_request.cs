namespace proto.new_message
{
    //膜拜奖励领取
    //序列通道：Request_GetCityRelicReward
    /// <summary>
    /// Request to claim a relic worship reward for one city. Both fields are required, so
    /// protobuf-net always writes them, zero values included, and a reader expecting them fails if
    /// either is absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_relic_worship_reward_request")]
    public class c2s_get_relic_worship_reward_request : global::ProtoBuf.IExtensible
    {
        private uint _city_id;
        /// <summary>
        /// 圣地城堡Id
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        private int _reward_type;
        /// <summary>
        /// 领取的奖励类型
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"reward_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward_type
        {
            get { return _reward_type; }
            set { _reward_type = value; }
        }

        /// <summary>
        /// Extensions are not supported; returning null makes protobuf-net drop unknown fields
        /// instead of keeping them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
