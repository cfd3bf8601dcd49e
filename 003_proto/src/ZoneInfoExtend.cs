/*
 * Serializes a ZoneInfo's zone id, grid position, state, left_time and league id and tag into a
 * JSON string, each under a key matching its field.
 */
using LitJson;
using proto.new_message;

public static class ZoneInfoExtend
{
public static string ToJson(this proto.new_message.ZoneInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["zone_id"] = obj.zone_id;

jd["gridX"] = obj.gridX;

jd["gridY"] = obj.gridY;

jd["zone_state"] = obj.zone_state;

jd["left_time"] = obj.left_time;

jd["league_id"] = obj.league_id;

jd["league_tag"] = obj.league_tag;

}
return jd.ToJson ();
}
}
