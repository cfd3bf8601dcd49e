/// <summary>
/// The type of c2s_Del_Friend_Request: 0 removes a friend from the list (UIPrivateFriends sends
/// it so); DEFRIEND blocks the sender of a private mail (UIEmail_private).
/// </summary>
public enum Defriend_massage_Type
{
    DEFRIEND = 1,
}
