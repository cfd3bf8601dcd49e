/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_boom_info
/// 
public static class league_boom_infoExtend
{
	/// <summary>
	/// Serializes the record. A null obj adds no fields.
	/// </summary>
	public static string ToJson(this proto.new_message.league_boom_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["cur_boom"] = obj.cur_boom;
			jsonData["max_boom"] = obj.max_boom;
			jsonData["recover_speed"] = obj.recover_speed;
		}
		return jsonData.ToJson();
	}
}
