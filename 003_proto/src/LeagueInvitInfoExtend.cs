/*
 * Turns a league invitation into a JSON object string of league id, name, leader, tag, inviter,
 * member counts, language, power and emblem; a null invitation adds no keys.
 */
using LitJson;

public static class LeagueInvitInfoExtend
{
    public static  string ToJson(this proto.new_message.LeagueInvitInfo obj)
    {
        JsonData jsonLeagueInvitInfo = new JsonData();

        if (obj != null)
        {
            jsonLeagueInvitInfo["league_id"] = (long)obj.league_id;
            jsonLeagueInvitInfo["league_name"] = obj.league_name;
            jsonLeagueInvitInfo["leader_name"] = obj.leader_name;
            jsonLeagueInvitInfo["league_tag"] = obj.league_tag;
            jsonLeagueInvitInfo["invit_name"] = obj.invit_name;
            jsonLeagueInvitInfo["cur_count"] = obj.cur_count;
            jsonLeagueInvitInfo["max_count"] = obj.max_count;
            jsonLeagueInvitInfo["league_language"] = obj.league_language;
            jsonLeagueInvitInfo["league_power"] = obj.league_power;
            // The emblem is serialized by league_flag_infoExtend and stored as a JSON string value
            // rather than as a nested object.
            jsonLeagueInvitInfo["league_emblem"] = league_flag_infoExtend.ToJson(obj.league_emblem);
        } 
        return jsonLeagueInvitInfo.ToJson();
    }
}
