/*
 * Serializes a c2s_Client_Active_Request's single client_info field into a JSON string.
 */
using LitJson;
using proto.new_message;

public static class c2s_Client_Active_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Client_Active_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["client_info"] = obj.client_info;

}
return jd.ToJson ();
}
}
