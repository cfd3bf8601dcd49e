/*
 * Serializes a finish event request to JSON with eventAttrID copied unchanged; a null request adds
 * no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_finish_event_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_finish_event_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["eventAttrID"] = obj.eventAttrID;

       }
       
       return jsonData.ToJson();
    }
}
