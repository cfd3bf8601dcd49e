/*
 * Serializes a c2s_Get_Mass_Request's mass_id and reserve into a JSON string. Null input writes no
 * fields.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_Mass_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Get_Mass_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["mass_id"] = obj.mass_id;

jd["reserve"] = obj.reserve;

}
return jd.ToJson ();
}
}
