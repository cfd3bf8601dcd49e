/*
 * Serializes a c2s_Get_Mass_response's error_code, with mass_info written as the result of its own
 * ToJson call.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_Mass_responseExtend
{
public static string ToJson(this proto.new_message.c2s_Get_Mass_response obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["error_code"] = obj.error_code;

jd["mass_info"] = obj.mass_info.ToJson();

}
return jd.ToJson ();
}
}
