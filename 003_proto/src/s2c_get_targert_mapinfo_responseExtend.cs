using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a target map info reply as server_id, ErrCode and map_info.
/// </summary>
public static class s2c_get_targert_mapinfo_responseExtend
{
    public static string ToJson(this s2c_get_targert_mapinfo_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["server_id"] = obj.server_id;
            json["ErrCode"] = obj.ErrCode;
            // map_info is stored as its ToJson string, so it appears as quoted JSON text.
            json["map_info"] = obj.map_info.ToJson();
        }
        return json.ToJson();
    }
}
