/// <summary>
/// Cooldown ids sent with EventID.UseSkill_CommonCD: HOR_HALF is the castle-move cooldown
/// (S2C.s2c_move_self_castle_notify). The number is this client's own.
/// </summary>
public enum EBufferSpProperty
{
    HOR_HALF = 1,
}
