/// <summary>
/// Write type of a mail opened to a player from another screen (UIPrisonMsg.SendEmail); ST_NORMAL
/// is the plain player mail, 2, as HrItem_Prison and the chat/kingdom screens open it.
/// </summary>
public enum SendType
{
    ST_NORMAL = 2,
}
