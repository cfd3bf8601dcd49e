using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a continue-march reply as error_id and marching_info.
/// </summary>
public static class s2c_goon_march_ResponseExtend
{
    public static string ToJson(this s2c_goon_march_Response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            // marching_info is stored as its ToJson string, so it appears as quoted JSON text.
            json["marching_info"] = obj.marching_info.ToJson();
        }
        return json.ToJson();
    }
}
