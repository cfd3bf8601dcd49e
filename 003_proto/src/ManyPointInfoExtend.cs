/*
 * Converts a ManyPointInfo into a JSON string whose map_info array has one entry per PointInfo.
 */
using LitJson;
using proto.new_message;



public static class ManyPointInfoExtend
{
	public static string ToJson(this ManyPointInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            JsonData map_info = new JsonData();
            foreach(proto.new_message.PointInfo map_info_val in obj.map_info)
            {
                // PointInfoExtend output is reparsed with JsonMapper.ToObject, so each point nests
                // as an object, not as escaped text.
                map_info.Add(LitJson.JsonMapper.ToObject(PointInfoExtend.ToJson(map_info_val)));
            }
            json["map_info"] = map_info;
        }
        return json.ToJson();
	}
}
