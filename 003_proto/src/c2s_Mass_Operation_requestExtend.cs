/*
 * Serializes a c2s_Mass_Operation_request's mass_id, operationType and reserve into a JSON string
 * under matching keys. Null input writes no fields.
 */
using LitJson;
using proto.new_message;

public static class c2s_Mass_Operation_requestExtend
{
public static string ToJson(this proto.new_message.c2s_Mass_Operation_request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["mass_id"] = obj.mass_id;

jd["operationType"] = obj.operationType;

jd["reserve"] = obj.reserve;

}
return jd.ToJson ();
}
}
