/*
 * Returns the JSON of an empty JsonData; no field of the chapter info request is serialized.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_chapter_info_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_chapter_info_request obj)
    {
       JsonData jsonData = new JsonData();
       
       
       return jsonData.ToJson();
    }
}
