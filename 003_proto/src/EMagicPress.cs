/// <summary>
/// State of a magic card (MagicCard.card_State): 0 not unlocked, 1 unlocked and idle, 2 preparing,
/// 3 ready (as UIMagicCards sets them); a dragon-gift card is shown as Normal, as UIDragonGiftPop
/// sets 1.
/// </summary>
public enum EMagicPress
{
    Normal = 1,
}
