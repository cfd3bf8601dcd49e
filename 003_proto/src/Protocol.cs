/// <summary>
/// The game-server message ids JobDataMgr and LimitActivitiesData sends and checks, as ints: each is the number of its
/// message_id member, so the wire ids stay defined once, in message_id.cs.
/// </summary>
public sealed class Protocol
{
    public const int C2S_HERO_JOB_INFO = (int)proto.new_message.message_id.MSG_ID_hero_job_info_request;
    public const int C2S_HERO_JOB_UNLOCK = (int)proto.new_message.message_id.MSG_ID_hero_job_unlock_request;
    public const int C2S_SET_HEROJOB = (int)proto.new_message.message_id.MSG_ID_set_herojob_request;
    public const int C2S_LIMIT_ACTIVITIES_INFO = (int)proto.new_message.message_id.MSG_ID_limit_activities_get_request;
}
