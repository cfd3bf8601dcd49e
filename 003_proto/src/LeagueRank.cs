/// <summary>
/// Alliance member ranks (R1..R5, the LeagueRank numbers UIAllianceMain sorts members by);
/// PRS is R5, the alliance leader.
/// </summary>
public enum LeagueRank
{
    PRS = 5,
}
