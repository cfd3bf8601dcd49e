/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_castle_info
/// 
public static class league_castle_infoExtend
{
	/// <summary>
	/// A null obj skips everything, including the build loop.
	/// </summary>
	public static string ToJson(this proto.new_message.league_castle_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["state"] = obj.state;
			jsonData["grid_x"] = obj.grid_x;
			jsonData["grid_y"] = obj.grid_y;
			{
				// build is enumerated without a null check; each item's text is parsed by
				// JsonMapper.ToObject so the array holds objects.
				JsonData strList = new JsonData();
				foreach (var item in obj.build)
				{
					strList.Add(LitJson.JsonMapper.ToObject(league_build_infoExtend.ToJson(item)));
				}
				jsonData["build"] = strList;
			}
			// kingdom is assigned uncast here.
			jsonData["kingdom"] = obj.kingdom;
		}
		return jsonData.ToJson();
	}
}
