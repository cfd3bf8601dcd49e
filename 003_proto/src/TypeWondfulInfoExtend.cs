/*
 * Serializes a TypeWondfulInfo with type_id, left_time, extend and a winfo array of WondfulInfo
 * objects, each parsed back from its ToJson string.
 */
using LitJson;
using proto.new_message;

public static class TypeWondfulInfoExtend
{
public static string ToJson(this proto.new_message.TypeWondfulInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["type_id"] = obj.type_id;

jd["left_time"] = obj.left_time;

jd["extend"] = obj.extend;

// The array type is set through IJsonWrapper, which keeps winfo an array even when it has no
// entries.
JsonData jd_winfo = new JsonData();
((IJsonWrapper)jd_winfo).SetJsonType(JsonType.Array);
foreach (proto.new_message.WondfulInfo val in  obj.winfo){
jd_winfo.Add(JsonMapper.ToObject(val.ToJson()));
}
jd["winfo"] = jd_winfo;

}
return jd.ToJson ();
}
}
