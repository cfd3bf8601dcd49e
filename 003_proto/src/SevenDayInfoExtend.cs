/*
 * Serializes a SevenDayInfo by nesting each ActiveInfo in active_list, parsed back from its ToJson
 * string.
 */
using LitJson;
using proto.new_message;

public static class SevenDayInfoExtend
{
public static string ToJson(this proto.new_message.SevenDayInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
JsonData jd_active_list = new JsonData();
// Marking the value as an array first keeps active_list an array even when there are no entries.
jd_active_list.SetJsonType(JsonType.Array);
foreach (proto.new_message.ActiveInfo val in  obj.active_list){
jd_active_list.Add(JsonMapper.ToObject(val.ToJson()));
}
jd["active_list"] = jd_active_list;

}
return jd.ToJson ();
}
}
