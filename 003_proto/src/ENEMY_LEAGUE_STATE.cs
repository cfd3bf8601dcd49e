/// <summary>
/// Values of Enemy_LeagueInfo.protocol_state (an int) that the hostile-league popup switches on:
/// 0 no peace offer sent yet, 2 the other league offered peace, 5 the other league offered friendship
/// (AllianceWar_Subitem shows the same states).
/// </summary>
public static class ENEMY_LEAGUE_STATE
{
    public const int NOT_SEND = 0;
    public const int RECEIDED = 2;
    public const int FRIEND = 5;
}
