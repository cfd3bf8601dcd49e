/*
 * Serializes an artware list request to JSON holding table_id cast to long, or no keys when the
 * request is null.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_artware_list_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_artware_list_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["table_id"] = (long)obj.table_id;

       }
       
       return jsonData.ToJson();
    }
}
