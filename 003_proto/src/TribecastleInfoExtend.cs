/*
 * Serializes a TribecastleInfo, copying all eleven fields, from tribeLevel to relic_id, under the
 * same key names. The keys keep the fields' exact spelling, including AID and Acount.
 */
using LitJson;
using proto.new_message;

public static class TribecastleInfoExtend
{
public static string ToJson(this proto.new_message.TribecastleInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["tribeLevel"] = obj.tribeLevel;

jd["AID"] = obj.AID;

jd["Acount"] = obj.Acount;

jd["gridX"] = obj.gridX;

jd["gridY"] = obj.gridY;

jd["left_time"] = obj.left_time;

jd["protected_time"] = obj.protected_time;

jd["state"] = obj.state;

jd["left_hire"] = obj.left_hire;

jd["hire_count"] = obj.hire_count;

jd["relic_id"] = obj.relic_id;

}
return jd.ToJson ();
}
}
