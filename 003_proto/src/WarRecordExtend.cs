/*
 * Serializes a WarRecord. war_type is written through its own ToJson call, and the remaining
 * fields, through kindom_id, are copied directly under matching keys.
 */
using LitJson;
using proto.new_message;

public static class WarRecordExtend
{
public static string ToJson(this proto.new_message.WarRecord obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["war_type"] = obj.war_type.ToJson();

jd["attacker"] = obj.attacker;

jd["attack_tag"] = obj.attack_tag;

jd["defender"] = obj.defender;

jd["defend_tag"] = obj.defend_tag;

jd["war_result"] = obj.war_result;

jd["war_time"] = obj.war_time;

jd["fight_x"] = obj.fight_x;

jd["fight_y"] = obj.fight_y;

jd["kindom_id"] = obj.kindom_id;

}
return jd.ToJson ();
}
}
