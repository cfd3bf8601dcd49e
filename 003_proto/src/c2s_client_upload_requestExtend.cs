/*
 * Serializes a client upload request to JSON, copying upload_type and reserve unchanged; nothing
 * is added when the request is null.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_client_upload_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_client_upload_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["upload_type"] = obj.upload_type;
       jsonData["reserve"] = obj.reserve;

       }
       
       return jsonData.ToJson();
    }
}
