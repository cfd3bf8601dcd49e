/*
 * Serializes a buff_info into a JSON string. It writes the buff and source ids, the total and
 * remaining time, player_name, kingdom and the source's x and y.
 */
using LitJson;
using proto.new_message;

public static class buff_infoExtend
{
public static string ToJson(this proto.new_message.buff_info obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["buff_id"] = obj.buff_id;

jd["buff_from_id"] = obj.buff_from_id;

jd["total_time"] = obj.total_time;

jd["left_time"] = obj.left_time;

jd["player_name"] = obj.player_name;

jd["kingdom"] = obj.kingdom;

jd["buff_from_x"] = obj.buff_from_x;

jd["buff_from_y"] = obj.buff_from_y;

}
return jd.ToJson ();
}
}
