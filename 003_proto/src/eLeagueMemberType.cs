/// <summary>
/// Row kinds of LeagueMemberData.Init; the invite screen passes its RequestType tab value, so the numbers match.
/// </summary>
public enum eLeagueMemberType
{
    CAN_INVITE = 1,    //邀请玩家
    APPLY_INVITE = 2,  //申请加入的玩家
    HAS_INVITE = 3,    //邀请记录
}
