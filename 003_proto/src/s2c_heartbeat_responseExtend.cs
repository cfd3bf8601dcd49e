using proto.new_message;
using LitJson;

/// <summary>
/// Copies local_time, server_time and extend of a heartbeat reply into a JSON object and returns
/// its text; a null reply sets no keys.
/// </summary>
public static class s2c_heartbeat_responseExtend
{
    public static string ToJson(this s2c_heartbeat_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["local_time"] = obj.local_time;
            json["server_time"] = obj.server_time;
            json["extend"] = obj.extend;
        }
        return json.ToJson();
    }
}
