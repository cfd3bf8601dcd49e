/*
 * Serializes a c2s_ClientGameReady_request's single user_id field into a JSON string.
 */
using LitJson;
using proto.new_message;

public static class c2s_ClientGameReady_requestExtend
{
public static string ToJson(this proto.new_message.c2s_ClientGameReady_request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["user_id"] = obj.user_id;

}
return jd.ToJson ();
}
}
