/*
 * Turns a help request into a JSON object string of help id, asker and attacker names, league tag,
 * total and current help, left time, icon and reserve. A null request adds no keys.
 */
using LitJson;

public static class LeagueFailedHelpExtend
{
    public static  string ToJson(this proto.new_message.LeagueFailedHelp obj)
    {
        JsonData jsonLeagueFailedHelp = new JsonData();

        if (obj != null)
        {
            jsonLeagueFailedHelp["help_id"] = obj.help_id;
            jsonLeagueFailedHelp["ask_name"] = obj.ask_name;
            jsonLeagueFailedHelp["attack_name"] = obj.attack_name;
            jsonLeagueFailedHelp["league_tag"] = obj.league_tag;
            jsonLeagueFailedHelp["total_help"] = obj.total_help;
            jsonLeagueFailedHelp["cur_help"] = obj.cur_help;
            jsonLeagueFailedHelp["leftTime"] = obj.leftTime;
            jsonLeagueFailedHelp["icon_id"] = obj.icon_id;
            jsonLeagueFailedHelp["reserve"] = obj.reserve;
        } 
        return jsonLeagueFailedHelp.ToJson();
    }
}
