/// <summary>
/// Answer codes of the alliance friendship/peace replies (League_Friendly_Answer_Request takes an int):
/// 1 accept, 2 refuse, as the peace answer in UIAlliance_Hostile sends them.
/// </summary>
public static class ANSWERCODE
{
    public const int AGREE = 1;
    public const int REFUSE = 2;
}
