/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_remove_gem_request
/// 
public static class c2s_remove_gem_requestExtend
{
	/// <summary>
	/// A null obj skips every assignment, so no keys are set on jsonData.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_remove_gem_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// Each field is cast to long so JsonData stores it as a long number.
			jsonData["city_id"] = (long)obj.city_id;
			jsonData["equip_id"] = (long)obj.equip_id;
			jsonData["pos"] = (long)obj.pos;
		}
		return jsonData.ToJson();
	}
}
