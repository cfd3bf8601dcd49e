using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a s2c_get_wondful_response as error_id and twinfo.
/// </summary>
public static class s2c_get_wondful_responseExtend
{
    public static string ToJson(this s2c_get_wondful_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            // twinfo is stored as its ToJson string, so it appears as quoted JSON text.
            json["twinfo"] = obj.twinfo.ToJson();
        }
        return json.ToJson();
    }
}
