/*
 * Serializes a castle magic detail request to JSON with castle_id cast to long and targert_x and
 * targert_y copied unchanged under keys spelled as the fields are.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_castle_magic_detail_info_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_castle_magic_detail_info_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["castle_id"] = (long)obj.castle_id;
       jsonData["targert_x"] = obj.targert_x;
       jsonData["targert_y"] = obj.targert_y;

       }
       
       return jsonData.ToJson();
    }
}
