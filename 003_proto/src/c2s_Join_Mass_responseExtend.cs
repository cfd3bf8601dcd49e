/*
 * Serializes a c2s_Join_Mass_response, writing both response and march_info as the results of
 * their own ToJson calls.
 */
using LitJson;
using proto.new_message;

public static class c2s_Join_Mass_responseExtend
{
public static string ToJson(this proto.new_message.c2s_Join_Mass_response obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["response"] = obj.response.ToJson();

jd["march_info"] = obj.march_info.ToJson();

}
return jd.ToJson ();
}
}
