/*
 * Serializes a c2s_Check_Card_Release_Request. Each CardReleaseInfo's ToJson string is parsed back
 * with JsonMapper.ToObject, so card_list holds nested objects.
 */
using LitJson;
using proto.new_message;

public static class c2s_Check_Card_Release_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Check_Card_Release_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
JsonData jd_card_list = new JsonData();
foreach (proto.new_message.CardReleaseInfo val in  obj.card_list){
jd_card_list.Add(JsonMapper.ToObject(val.ToJson()));
}
jd["card_list"] = jd_card_list;

}
return jd.ToJson ();
}
}
