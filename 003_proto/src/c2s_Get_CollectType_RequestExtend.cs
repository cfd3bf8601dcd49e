/*
 * Serializes a c2s_Get_CollectType_Request's single field under the key reverse, matching its
 * field name.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_CollectType_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Get_CollectType_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["reverse"] = obj.reverse;

}
return jd.ToJson ();
}
}
