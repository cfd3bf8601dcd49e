/*
 * Serializes server_id as a long and user_id as a double into a JSON object; a null request writes
 * neither key.
 */
using LitJson;
using proto.new_message;

public static class c2s_leave_map_requestExtend  {

    public static string ToJson(this c2s_leave_map_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["server_id"] = (long)obj.server_id;    //ulong to double
            jsonData["user_id"] = (double)obj.user_id;    //ulong to double
        }

        return jsonData.ToJson();
    }
}
