using LitJson;
using proto.new_message;



/// <summary>
/// Converts a PlayerFightInfo into a JSON string. It copies player_name, icon_id, league_tag, posx,
/// posy and kingdom_id under same-named keys; a null value adds no fields.
/// </summary>
public static class PlayerFightInfoExtend
{
	public static string ToJson(this PlayerFightInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["player_name"] = obj.player_name;
            json["icon_id"] = obj.icon_id;
            json["league_tag"] = obj.league_tag;
            json["posx"] = obj.posx;
            json["posy"] = obj.posy;
            json["kingdom_id"] = obj.kingdom_id;
        }
        return json.ToJson();
	}
}
