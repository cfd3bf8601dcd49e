using LitJson;
using proto.new_message;



/// <summary>
/// Converts an OrderPlayerData into a JSON string. It copies player_name, player_icon, league_name,
/// league_tag, scores and roleid under same-named keys; a null entry adds no fields.
/// </summary>
public static class OrderPlayerDataExtend
{
	public static string ToJson(this OrderPlayerData obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["player_name"] = obj.player_name;
            json["player_icon"] = obj.player_icon;
            json["league_name"] = obj.league_name;
            json["league_tag"] = obj.league_tag;
            json["scores"] = obj.scores;
            json["roleid"] = obj.roleid;
        }
        return json.ToJson();
	}
}
