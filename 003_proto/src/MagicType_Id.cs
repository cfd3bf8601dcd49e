/// <summary>
/// Magic skill ids of the two castle-moving spells: 10029 moves the castle (UIMoveCastel sends
/// it), 10059 is its mass form (KingdomTouchPanel asks whether 10029 or 10059 can be used before a
/// move).
/// </summary>
public enum MagicType_Id
{
    transition = 10029,
    Mass_transition = 10059,
}
