/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_coord_info
/// 
public static class league_coord_infoExtend
{
	/// <summary>
	/// Serializes the record. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.league_coord_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["leaguer_type"] = obj.leaguer_type;
			jsonData["grid_x"] = obj.grid_x;
			jsonData["grid_y"] = obj.grid_y;
		}
		return jsonData.ToJson();
	}
}
