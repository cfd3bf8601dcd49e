namespace proto.new_message
{
    //拉取主城膜拜所有的统计信息(点击查看统计时)
    //序列通道：Request_GetRelicWorshipExInfo
    /// <summary>
    /// Request for the relic info of one city. Its single required field means even city 0 is
    /// serialized.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"c2s_get_city_relic_info_ex_request")]
    public class c2s_get_city_relic_info_ex_request : global::ProtoBuf.IExtensible
    {
        private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
