/// <summary>
/// sign_opt of the sign-in reward request, echoed by its reply (-1 there is the first fill).
/// Today's sign-in is asked as DAY_REWARD and its echo handled as DAY, so both are 1; SUM claims
/// the cumulative (signin_fund) reward.
/// </summary>
public enum SIGN_OPT_TYPE
{
    DAY = 1,
    DAY_REWARD = 1,
    SUM = 2,
}
