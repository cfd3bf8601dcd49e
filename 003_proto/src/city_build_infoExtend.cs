/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// city_build_info
/// 
public static class city_build_infoExtend
{
	/// <summary>
	/// Writes six keys for one building; a null obj writes none.
	/// </summary>
	public static string ToJson(this proto.new_message.city_build_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// The five numeric fields are each cast to long, so JsonData stores them as long
			// numbers.
			jsonData["tile_id"] = (long)obj.tile_id;
			jsonData["build_id"] = (long)obj.build_id;
			jsonData["build_state"] = (long)obj.build_state;
			jsonData["left_time"] = (long)obj.left_time;
			jsonData["total_time"] = (long)obj.total_time;
			// reserve alone is assigned uncast.
			jsonData["reserve"] = obj.reserve;
		}
		return jsonData.ToJson();
	}
}
