/// <summary>
/// Kind of mail the mail writer sends (Email_User_info's write type): 0 a personal mail, 1 an
/// alliance mail (UIEmail_Write sends 0 and 2 to a receiver, 1 to the alliance).
/// </summary>
public enum Email_Write_type
{
    NORMAL = 0,
    LEGUE = 1,
}
