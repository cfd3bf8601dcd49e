using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a single kingdom reply as error and kingdom_info.
/// </summary>
public static class s2c_get_one_kindom_info_responseExtend
{
    public static string ToJson(this s2c_get_one_kindom_info_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error"] = (long)obj.error;
            // kingdom_info is stored as its ToJson string, so it appears as quoted JSON text.
            json["kingdom_info"] = obj.kingdom_info.ToJson();
        }
        return json.ToJson();
    }
}
