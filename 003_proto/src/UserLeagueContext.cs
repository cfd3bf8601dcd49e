/*
 * Event payload pairing a league attribute with its league; IsSelf is false without a league
 * (LeagueId 0), otherwise compares ids.
 */
using UnityEngine;

public class UserLeagueContext
{
    public UserLeagueAtt Att;
    public UserLeague League;

    public bool IsSelf()
    {
        bool ret = false;
        if (DataMgr.Instance.UserData.LeagueId == 0)
        {
            return ret;
        }            
        ret = DataMgr.Instance.UserData.LeagueId == League.LeagueID;
        return ret;
    }
}
