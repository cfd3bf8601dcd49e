/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_build_info
/// 
public static class league_build_infoExtend
{
	/// <summary>
	/// Serializes the record. When obj is null, no fields are set.
	/// </summary>
	public static string ToJson(this proto.new_message.league_build_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["type"] = (long)obj.type;
			jsonData["level"] = (long)obj.level;
		}
		return jsonData.ToJson();
	}
}
