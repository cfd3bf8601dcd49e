/*
 * Serializes a magic point info reply: error, area_id, state and time as scalars, then four nested
 * messages.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_magic_point_info_responseExtend
{
    public static string ToJson(this s2c_get_magic_point_info_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            // The cast to long makes JsonData hold error as a number.
            json["error"] = (long)obj.error;
            json["area_id"] = obj.area_id;
            json["state"] = obj.state;
            json["time"] = obj.time;
            // These four nested messages are stored as their ToJson strings, so each appears as
            // quoted JSON text inside the outer object.
            json["league_info"] = obj.league_info.ToJson();
            json["buff_info"] = obj.buff_info.ToJson();
            json["array_info"] = obj.array_info.ToJson();
            json["goods_info"] = obj.goods_info.ToJson();
        }
        return json.ToJson();
    }
}
