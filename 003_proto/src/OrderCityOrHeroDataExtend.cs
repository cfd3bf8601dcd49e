/*
 * Converts an OrderCityOrHeroData into a JSON string. It copies name, player_name, player_icon,
 * league_tag and scores under same-named keys; a null entry adds no fields.
 */
using LitJson;
using proto.new_message;



public static class OrderCityOrHeroDataExtend
{
	public static string ToJson(this OrderCityOrHeroData obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["name"] = obj.name;
            json["player_name"] = obj.player_name;
            json["player_icon"] = obj.player_icon;
            json["league_tag"] = obj.league_tag;
            json["scores"] = obj.scores;
        }
        return json.ToJson();
	}
}
