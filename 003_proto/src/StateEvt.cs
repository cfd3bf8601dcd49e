/// <summary>
/// One-time player event ids (UserGameData.HasEvt): the share pops offered at level 4 and 6, 2000
/// and 2001 as UIMainMenu checks them.
/// </summary>
public static class StateEvt
{
    public const int ST_2000_SHARE = 2000;
    public const int ST_2001_SHARE = 2001;
}
