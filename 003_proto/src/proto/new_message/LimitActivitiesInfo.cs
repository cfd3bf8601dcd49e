/*
 * Describes one limited-time activity, sent inside s2c_limit_activities_info_response's list and
 * as the single payload of s2c_new_limit_activities_info_response. The first three fields are
 * required and always written. activities_score and stage_level are optional and have a
 * DefaultValue of 0, so they are left off the wire while they hold 0. A reader therefore sees 0
 * whether the sender set 0 or never set them at all.
 */
namespace proto.new_message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LimitActivitiesInfo")]
    public class LimitActivitiesInfo : global::ProtoBuf.IExtensible
    {
        private uint _activities_id;
        private int _activities_tate;
        private uint _activities_life_time;
        private uint _activities_score = default(uint);
        private int _stage_level = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"activities_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint activities_id
        {
            get { return _activities_id; }
            set { _activities_id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"activities_tate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activities_tate
        {
            get { return _activities_tate; }
            set { _activities_tate = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"activities_life_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint activities_life_time
        {
            get { return _activities_life_time; }
            set { _activities_life_time = value; }
        }

        /// <summary>
        /// The field initializer and the DefaultValue attribute must stay equal. If the initializer
        /// changed but the attribute did not, a skipped 0 would read back as the initializer's
        /// value instead of the 0 that was set.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"activities_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint activities_score
        {
            get { return _activities_score; }
            set { _activities_score = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"stage_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int stage_level
        {
            get { return _stage_level; }
            set { _stage_level = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return null;
        }
    }
}
