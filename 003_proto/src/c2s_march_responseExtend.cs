/*
 * Serializes a march response: castle_id, marching_id and error_code as longs, the other scalars
 * directly, and Speedlist as an array of nested objects.
 */
using LitJson;
using proto.new_message;

public static class c2s_march_responseExtend  {

    public static string ToJson(this c2s_march_response obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["castle_id"] = (long)obj.castle_id;    //ulong to double
            jsonData["marching_id"] = (long)obj.marching_id;    //uint to int
            jsonData["marching_left_time"] = obj.marching_left_time;    //uint to int
            JsonData SpeedlistJd = new JsonData();
            foreach (MarchSpeedInfo item in obj.Speedlist)
            {
                // Each MarchSpeedInfo is turned into JSON text by its extension and reparsed, so
                // it lands in the array as an object.
                SpeedlistJd.Add(JsonMapper.ToObject(MarchSpeedInfoExtend.ToJson(item)));
            }
            jsonData["Speedlist"] = SpeedlistJd;
            jsonData["error_code"] = (long)obj.error_code;    //uint to int
            jsonData["marching_color"] = obj.marching_color;    //uint to int
        }

        return jsonData.ToJson();
    }
}
