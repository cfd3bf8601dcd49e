/*
 * Serializes a TribeGroundInfo's cfg_id, posx, posy and kingdom_id into a JSON string. Null input
 * writes no fields.
 */
using LitJson;
using proto.new_message;

public static class TribeGroundInfoExtend
{
public static string ToJson(this proto.new_message.TribeGroundInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["cfg_id"] = obj.cfg_id;

jd["posx"] = obj.posx;

jd["posy"] = obj.posy;

jd["kingdom_id"] = obj.kingdom_id;

}
return jd.ToJson ();
}
}
