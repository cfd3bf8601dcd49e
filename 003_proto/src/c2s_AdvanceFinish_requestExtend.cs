/*
 * Serializes a c2s_AdvanceFinish_request's single operate_type field into a JSON string.
 */
using LitJson;
using proto.new_message;

public static class c2s_AdvanceFinish_requestExtend
{
public static string ToJson(this proto.new_message.c2s_AdvanceFinish_request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["operate_type"] = obj.operate_type;

}
return jd.ToJson ();
}
}
