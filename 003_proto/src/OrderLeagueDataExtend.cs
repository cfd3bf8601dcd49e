using LitJson;
using proto.new_message;



/// <summary>
/// Converts an OrderLeagueData into a JSON string, copying its scalar fields under same-named keys.
/// </summary>
public static class OrderLeagueDataExtend
{
	public static string ToJson(this OrderLeagueData obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["league_name"] = obj.league_name;
            json["leader_name"] = obj.leader_name;
            // flag_info is the text returned by league_flag_infoExtend, so it lands as a string
            // value, not a nested object.
            json["flag_info"] = league_flag_infoExtend.ToJson(obj.flag_info);
            json["scores"] = obj.scores;
            json["league_id"] = obj.league_id;
        }
        return json.ToJson();
	}
}
