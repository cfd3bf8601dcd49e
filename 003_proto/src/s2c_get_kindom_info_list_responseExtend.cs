/*
 * Serializes a kingdom list reply: each KindomInfo is turned into JSON text and reparsed so it
 * nests under kingdom_list, followed by the error code.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_kindom_info_list_responseExtend
{
    public static string ToJson(this s2c_get_kindom_info_list_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            // This node is not typed up front, so with no kingdoms it stays untyped rather than an
            // empty array.
            JsonData kingdom_list_array = new JsonData();
            foreach (KindomInfo kingdom_list in obj.kingdom_list)
            {
                kingdom_list_array.Add(JsonMapper.ToObject(kingdom_list.ToJson()));
            }
            json["kingdom_list"] = kingdom_list_array;
            // The cast to long makes JsonData store error as a number.
            json["error"] = (long)obj.error;
        }
        return json.ToJson();
    }
}
