/// <summary>
/// Render queues of UI looks: an alliance flag drawn as the head of a list row (LeagueFlag_Item
/// .InitFields) uses 3300, the queue UIRankingDetails and InitFields' default give row flags.
/// </summary>
public static class EUIStyle
{
    public const int mvpInfo_finalRank_head = 3300;
}
