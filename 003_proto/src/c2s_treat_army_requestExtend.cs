/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// c2s_treat_army_request
/// 
public static class c2s_treat_army_requestExtend
{
	/// <summary>
	/// A null obj sets no keys and the hurt list is not read.
	/// </summary>
	public static string ToJson(this proto.new_message.c2s_treat_army_request obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			jsonData["city_id"] = (long)obj.city_id;
			jsonData["pos_index"] = obj.pos_index;
			{
				// hurt_list is enumerated without a null check, so it must be non-null whenever
				// obj is.
				JsonData strList = new JsonData();
				foreach (var item in obj.hurt_list)
				{
					// Each item's JSON text is parsed back by JsonMapper.ToObject so the array
					// holds real objects, not strings.
					strList.Add(LitJson.JsonMapper.ToObject(HurtInfoExtend.ToJson(item)));
				}
				jsonData["hurt_list"] = strList;
			}
			jsonData["operate_type"] = obj.operate_type;
		}
		return jsonData.ToJson();
	}
}
