/*
 * Converts a MagicLeague into a JSON string, copying the league's scalar fields under keys
 * matching their names.
 */
using LitJson;
using proto.new_message;



public static class MagicLeagueExtend
{
	public static string ToJson(this MagicLeague obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["league_id"] = obj.league_id;
            json["league_name"] = obj.league_name;
            json["league_tag"] = obj.league_tag;
            json["league_level"] = obj.league_level;
            json["league_language"] = obj.league_language;
            // flag_info holds the text returned by league_flag_infoExtend, so it is a JSON string
            // value, not a nested object.
            json["flag_info"] = league_flag_infoExtend.ToJson(obj.flag_info);
        }
        return json.ToJson();
	}
}
