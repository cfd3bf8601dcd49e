/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_apply_info
/// 
public static class league_apply_infoExtend
{
	/// <summary>
	/// A null obj sets no keys.
	/// </summary>
	public static string ToJson(this proto.new_message.league_apply_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// apply_id is cast to double, which holds integers exactly only up to 2^53
			// (9007199254740992).
			jsonData["apply_id"] = (double)obj.apply_id;
			// The other six fields are assigned uncast, using JsonData's implicit conversion for
			// each declared type.
			jsonData["apply_name"] = obj.apply_name;
			jsonData["apply_icon"] = obj.apply_icon;
			jsonData["apply_sign"] = obj.apply_sign;
			jsonData["apply_power"] = obj.apply_power;
			jsonData["apply_killnum"] = obj.apply_killnum;
			jsonData["apply_time"] = obj.apply_time;
		}
		return jsonData.ToJson();
	}
}
