/// <summary>
/// Mode the race select page is opened in (UIRaceSelect's int argument): 1 picks the race of the
/// current castle, 2 picks the race of a new city, which the kingdom pop then builds; the empty-tile
/// panel opens it with PlayerMovePos to build a city there.
/// </summary>
public enum CastleCreateUIType
{
    PlayerMovePos = 2,
}
