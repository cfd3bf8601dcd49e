/*
 * Serializes a TribecastleDetail. fight, sell and res are written as the results of their own
 * ToJson calls, and the other fields as plain values.
 */
using LitJson;
using proto.new_message;

public static class TribecastleDetailExtend
{
public static string ToJson(this proto.new_message.TribecastleDetail obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["tribeLevel"] = obj.tribeLevel;

jd["tribeID"] = obj.tribeID;

jd["aid"] = obj.aid;

jd["fight"] = obj.fight.ToJson();

jd["sell"] = obj.sell.ToJson();

jd["resID"] = obj.resID;

jd["res"] = obj.res.ToJson();

jd["left_time"] = obj.left_time;

}
return jd.ToJson ();
}
}
