/*
 * Serializes a current guide flag request to JSON with flag cast to long and reverse copied
 * unchanged; null adds no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_currentguide_flag_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_currentguide_flag_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["flag"] = (long)obj.flag;
       jsonData["reverse"] = obj.reverse;

       }
       
       return jsonData.ToJson();
    }
}
