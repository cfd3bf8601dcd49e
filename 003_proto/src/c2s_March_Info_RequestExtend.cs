/*
 * Serializes a c2s_March_Info_Request's castle_id and type into a JSON string. Null input writes
 * no fields.
 */
using LitJson;
using proto.new_message;

public static class c2s_March_Info_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_March_Info_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["castle_id"] = obj.castle_id;

jd["type"] = obj.type;

}
return jd.ToJson ();
}
}
