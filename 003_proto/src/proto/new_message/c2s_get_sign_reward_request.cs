namespace proto.new_message
{
    //领取签到
    //序列通道：Request_GetSignReward
    /// <summary>
    /// Request to claim a sign-in reward; index and sign_opt are both always sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_sign_reward_request")]
    public class c2s_get_sign_reward_request : global::ProtoBuf.IExtensible
    {
		private int _index;
        private int _sign_opt;

        /// <summary>
        /// 位置1-7 order 1-7
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// 补签1本次签到
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sign_opt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sign_opt
        {
            get { return _sign_opt; }
            set { _sign_opt = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
