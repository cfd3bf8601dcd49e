/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_flag_info
/// 
public static class league_flag_infoExtend
{
	/// <summary>
	/// A null obj sets no keys, which lets callers such as league_base_infoExtend pass a null
	/// emblem.
	/// </summary>
	public static string ToJson(this proto.new_message.league_flag_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["flag_form"] = obj.flag_form;
			jsonData["flag_pattern"] = obj.flag_pattern;
			// Each of the three colours is stored as the string ColorInfoExtend.ToJson returns, a
			// text value rather than a nested object.
			jsonData["flag_bf_color1"] = ColorInfoExtend.ToJson(obj.flag_bf_color1);
			jsonData["flag_bf_color2"] = ColorInfoExtend.ToJson(obj.flag_bf_color2);
			jsonData["flag_icon"] = obj.flag_icon;
			jsonData["flag_icon_color"] = ColorInfoExtend.ToJson(obj.flag_icon_color);
			jsonData["flag_effect"] = obj.flag_effect;
		}
		return jsonData.ToJson();
	}
}
