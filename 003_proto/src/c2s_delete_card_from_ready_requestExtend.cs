/*
 * Serializes a request to delete a card from ready to JSON, casting castle_id and card_id to long;
 * a null request adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_delete_card_from_ready_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_delete_card_from_ready_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["castle_id"] = (long)obj.castle_id;
       jsonData["card_id"] = (long)obj.card_id;

       }
       
       return jsonData.ToJson();
    }
}
