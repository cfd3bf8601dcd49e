/*
 * Serializes a c2s_Join_Mass_request. march_req is written through its own ToJson call, and
 * item_id and usenum are copied directly.
 */
using LitJson;
using proto.new_message;

public static class c2s_Join_Mass_requestExtend
{
public static string ToJson(this proto.new_message.c2s_Join_Mass_request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["march_req"] = obj.march_req.ToJson();

jd["item_id"] = obj.item_id;

jd["usenum"] = obj.usenum;

}
return jd.ToJson ();
}
}
