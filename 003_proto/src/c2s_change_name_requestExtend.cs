/*
 * Serializes a rename request to JSON: user_id becomes a double, castle_id a long, op_type is
 * converted through Change_Name_TypeExtend.ToJson, and the name and reserve are copied unchanged.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_change_name_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_change_name_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["user_id"] = (double)obj.user_id;
       jsonData["castle_id"] = (long)obj.castle_id;
       jsonData["op_type"] = Change_Name_TypeExtend.ToJson(obj.op_type);
       jsonData["op_name"] = obj.op_name;
       jsonData["reserve"] = obj.reserve;

       }
       
       return jsonData.ToJson();
    }
}
