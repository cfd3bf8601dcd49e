/*
 * Serializes a c2s_Del_Friend_Request's type and roleid into a JSON string. Null input writes no
 * fields.
 */
using LitJson;
using proto.new_message;

public static class c2s_Del_Friend_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Del_Friend_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["type"] = obj.type;

jd["roleid"] = obj.roleid;

}
return jd.ToJson ();
}
}
