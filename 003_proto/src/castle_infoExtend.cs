/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// castle_info
/// 
public static class castle_infoExtend
{
	/// <summary>
	/// Serializes sixteen castle fields into one flat JSON object; a null obj sets none of them.
	/// </summary>
	public static string ToJson(this proto.new_message.castle_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// Only city_id and kingdom are cast to long; other fields use JsonData's implicit
			// conversion for their own types.
			jsonData["city_id"] = (long)obj.city_id;
			jsonData["iconId"] = obj.iconId;
			jsonData["grid_y"] = obj.grid_y;
			jsonData["grid_x"] = obj.grid_x;
			jsonData["city_name"] = obj.city_name;
			// state and race are assigned directly, not through the castle_state or castle_race
			// ToJson helpers.
			jsonData["state"] = obj.state;
			jsonData["race"] = obj.race;
			jsonData["level"] = obj.level;
			jsonData["marching_maxcount"] = obj.marching_maxcount;
			jsonData["kingdom"] = (long)obj.kingdom;
			jsonData["marching_maxrow"] = obj.marching_maxrow;
			jsonData["change_race_lefttime"] = obj.change_race_lefttime;
			jsonData["army_maxnum"] = obj.army_maxnum;
			jsonData["trap_maxnum"] = obj.trap_maxnum;
			jsonData["hurt_maxnum"] = obj.hurt_maxnum;
			jsonData["reserve"] = obj.reserve;
		}
		return jsonData.ToJson();
	}
}
