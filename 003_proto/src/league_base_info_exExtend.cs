/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_base_info_ex
/// 
public static class league_base_info_exExtend
{
	/// <summary>
	/// A null obj sets no keys.
	/// </summary>
	public static string ToJson(this proto.new_message.league_base_info_ex obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// base_info is stored as the string league_base_infoExtend.ToJson returns, which
			// handles a null base_info by writing no keys.
			jsonData["base_info"] = league_base_infoExtend.ToJson(obj.base_info);
			jsonData["protocol_state"] = obj.protocol_state;
			jsonData["reverse"] = obj.reverse;
		}
		return jsonData.ToJson();
	}
}
