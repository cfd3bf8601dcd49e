/// <summary>
/// 联盟成员.
/// </summary>
public class UserLeagueMember
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UserLeagueMember"/> class.
    /// </summary>
    public UserLeagueMember()
    {
        // LeagueRank is not set here, so it keeps the int default of 0 until a caller assigns it.
        // UserName starts as an empty string instead of null, so display code can use it directly.
        UserID = 0;
        UserName = string.Empty;
        UserFighting = 0;
        UserIsOnline = 0;
        UserJoinTime = 0;
    }

    /// <summary>
    /// 用户ID.
    /// </summary>
    public ulong UserID { get; set; }

    /// <summary>
    /// 用户名.
    /// </summary>
    public string UserName { get; set; }

    /// <summary>
    /// 用户战力.
    /// </summary>
    public int UserFighting { get; set; }

    /// <summary>
    /// 在线状态.
    /// </summary>
    public int UserIsOnline { get; set; }

    /// <summary>
    /// 等级.
    /// </summary>
    public int LeagueRank { get; set; }

    /// <summary>
    /// 入盟时间.
    /// </summary>
    public long UserJoinTime { get; set; }
}
