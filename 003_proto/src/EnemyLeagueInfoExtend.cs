/*
 * Turns an enemy league record into a JSON object string of id, name, tag, level, castle position,
 * kingdom, power, language, protocol state and content, and flag. A null record adds no keys.
 */
using LitJson;

public static class EnemyLeagueInfoExtend
{
    public static  string ToJson(this proto.new_message.EnemyLeagueInfo obj)
    {
        JsonData jsonEnemyLeagueInfo = new JsonData();

        if (obj != null)
        {
            jsonEnemyLeagueInfo["league_id"] = (long)obj.league_id;
            jsonEnemyLeagueInfo["league_name"] = obj.league_name;
            jsonEnemyLeagueInfo["league_tag"] = obj.league_tag;
            jsonEnemyLeagueInfo["league_lv"] = obj.league_lv;
            jsonEnemyLeagueInfo["leaguecastle_x"] = obj.leaguecastle_x;
            jsonEnemyLeagueInfo["leaguecastle_y"] = obj.leaguecastle_y;
            jsonEnemyLeagueInfo["kingdom_id"] = obj.kingdom_id;
            jsonEnemyLeagueInfo["league_power"] = obj.league_power;
            jsonEnemyLeagueInfo["league_language"] = obj.league_language;
            jsonEnemyLeagueInfo["protocol_state"] = obj.protocol_state;
            jsonEnemyLeagueInfo["protocol_content"] = obj.protocol_content;
            // league_flag_infoExtend returns text, so the flag is stored as a JSON string value
            // containing escaped JSON rather than as a nested object.
            jsonEnemyLeagueInfo["league_flag"] = league_flag_infoExtend.ToJson(obj.league_flag);
        } 
        return jsonEnemyLeagueInfo.ToJson();
    }
}
