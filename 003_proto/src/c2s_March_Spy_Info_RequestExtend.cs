/*
 * Serializes a c2s_March_Spy_Info_Request's march_id and castle_id into a JSON string. Null input
 * writes no fields.
 */
using LitJson;
using proto.new_message;

public static class c2s_March_Spy_Info_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_March_Spy_Info_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["march_id"] = obj.march_id;

jd["castle_id"] = obj.castle_id;

}
return jd.ToJson ();
}
}
