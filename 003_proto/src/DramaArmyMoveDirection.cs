/// <summary>
/// Where a drama army marches (DramaArmyMove.direction): GuideDramaMgr passes 1, 2 and 3 for the
/// left, right and bottom move roots.
/// </summary>
public enum DramaArmyMoveDirection
{
    Left = 1,
    Right = 2,
    Button = 3,
}
