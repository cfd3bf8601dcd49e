/*
 * Returns, for one city_id, two repeated lists: relic_list of CityRelicInfo and pos_list of
 * RelicPosInfo. city_id is required and always written. Each list writes one entry per element and
 * nothing when empty.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"s2c_get_city_relic_info_ex_response")]
    public class s2c_get_city_relic_info_ex_response : global::ProtoBuf.IExtensible
    {
        private uint _city_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }
        /// <summary>
        /// Both lists are readonly and getter-only, so a reused response instance accumulates
        /// entries across reads; use a fresh object per message or clear the lists first. Nothing
        /// pairs relic_list element i with pos_list element i.
        /// </summary>
        private readonly global::System.Collections.Generic.List<proto.new_message.CityRelicInfo> _relic_list = new global::System.Collections.Generic.List<proto.new_message.CityRelicInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"relic_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<proto.new_message.CityRelicInfo> relic_list
        {
            get { return _relic_list; }
        }
  
        private readonly global::System.Collections.Generic.List<proto.new_message.RelicPosInfo> _pos_list = new global::System.Collections.Generic.List<proto.new_message.RelicPosInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"pos_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<proto.new_message.RelicPosInfo> pos_list
        {
            get { return _pos_list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
