/*
 * Serializes a map area reply: an area_list array of AreaInfo objects, followed by the error code.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_map_area_info_responseExtend
{
    public static string ToJson(this s2c_get_map_area_info_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            JsonData area_list_array = new JsonData();
            // Typing the node as an array first means an empty area_list is written as [].
            area_list_array.SetJsonType(JsonType.Array);
            foreach (AreaInfo area_list in obj.area_list)
            {
                // Each AreaInfo's JSON text is reparsed so it nests as an object.
                area_list_array.Add(JsonMapper.ToObject(area_list.ToJson()));
            }
            json["area_list"] = area_list_array;
            // The cast to long makes JsonData hold error as a number.
            json["error"] = (long)obj.error;
        }
        return json.ToJson();
    }
}
