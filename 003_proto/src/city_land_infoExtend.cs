/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// city_land_info
/// 
public static class city_land_infoExtend
{
	/// <summary>
	/// A null obj skips every assignment.
	/// </summary>
	public static string ToJson(this proto.new_message.city_land_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// tile_id, tile_state and both times are cast to long; reserve is assigned uncast.
			jsonData["tile_id"] = (long)obj.tile_id;
			jsonData["tile_state"] = (long)obj.tile_state;
			// left_time and total_time are written as separate values; nothing here relates or
			// checks them.
			jsonData["left_time"] = (long)obj.left_time;
			jsonData["total_time"] = (long)obj.total_time;
			jsonData["reserve"] = obj.reserve;
		}
		return jsonData.ToJson();
	}
}
