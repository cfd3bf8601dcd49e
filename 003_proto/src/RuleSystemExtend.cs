/*
 * Serializes a RuleSystem's sys_pos, sys_id and sys_level into a JSON string. Null input writes no
 * fields.
 */
using LitJson;
using proto.new_message;

public static class RuleSystemExtend
{
public static string ToJson(this proto.new_message.RuleSystem obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["sys_pos"] = obj.sys_pos;

jd["sys_id"] = obj.sys_id;

jd["sys_level"] = obj.sys_level;

}
return jd.ToJson ();
}
}
