/*
 * Serializes a ZoneGroundInfo's cfg_id, kingdom_id and league_tag into a JSON string. Null input
 * writes no fields.
 */
using LitJson;
using proto.new_message;

public static class ZoneGroundInfoExtend
{
public static string ToJson(this proto.new_message.ZoneGroundInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["cfg_id"] = obj.cfg_id;

jd["kingdom_id"] = obj.kingdom_id;

jd["league_tag"] = obj.league_tag;

}
return jd.ToJson ();
}
}
