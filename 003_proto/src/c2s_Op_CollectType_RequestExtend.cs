/*
 * Serializes a collect-type operation request to JSON text, writing op as a long and passing the
 * nested info field through C_InfoExtend.ToJson.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_Op_CollectType_RequestExtend
{

    public static string ToJson(this proto.new_message.c2s_Op_CollectType_Request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["op"] = (long)obj.op;
       jsonData["info"] = C_InfoExtend.ToJson(obj.info);

       }
       
       return jsonData.ToJson();
    }
}
