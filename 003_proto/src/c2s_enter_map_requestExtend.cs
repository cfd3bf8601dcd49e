/*
 * Serializes an enter-map request to JSON: gird_x and gird_y are copied unchanged, server_id is
 * cast to long and user_id is written as a double.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_enter_map_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_enter_map_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["gird_x"] = obj.gird_x;
       jsonData["gird_y"] = obj.gird_y;
       jsonData["server_id"] = (long)obj.server_id;
       jsonData["user_id"] = (double)obj.user_id;

       }
       
       return jsonData.ToJson();
    }
}
