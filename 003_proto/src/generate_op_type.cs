/// <summary>
/// Answer to a request to join the alliance (c2s_approval_join_league_request.reply_type); the reply's
/// results gives the same numbers back (1 accepted, 2 refused) and LeagueMemberData shows the notice for it.
/// </summary>
public enum generate_op_type
{
    GENERATE_OP_TYPE_ACCEPT = 1,
    GENERATE_OP_TYPE_REFUSE = 2,
}
