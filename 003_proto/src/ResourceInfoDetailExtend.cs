/*
 * Serializes a ResourceInfoDetail to a JSON string. baesInfo is written as the result of its own
 * ToJson call, and the other fields are copied directly.
 */
using LitJson;
using proto.new_message;

public static class ResourceInfoDetailExtend
{
/// <summary>
/// A null argument skips every assignment, so the string holds none of the fields.
/// </summary>
public static string ToJson(this proto.new_message.ResourceInfoDetail obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["baesInfo"] = obj.baesInfo.ToJson();

jd["totoal"] = obj.totoal;

jd["speed"] = obj.speed;

jd["left_time"] = obj.left_time;

}
return jd.ToJson ();
}
}
