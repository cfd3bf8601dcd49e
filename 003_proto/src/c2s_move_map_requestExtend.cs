using LitJson;
using proto.new_message;

/// <summary>
/// Extension that writes a map view move request.
/// </summary>
public static class c2s_move_map_requestExtend  {

    public static string ToJson(this c2s_move_map_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            // "gird" is the field spelling, and the keys follow it.
            jsonData["gird_x"] = obj.gird_x;    //uint to int
            jsonData["gird_y"] = obj.gird_y;    //uint to int
            // server_id is stored as a long and user_id as a double, exact up to 2^53.
            jsonData["server_id"] = (long)obj.server_id;    //ulong to double
            jsonData["user_id"] = (double)obj.user_id;    //ulong to double
        }

        return jsonData.ToJson();
    }
}
