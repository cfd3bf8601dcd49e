/*
 * Ignores its argument and returns the JSON of a fresh, empty JsonData.
 */
using LitJson;
using proto.new_message;

public static class building_stateExtend
{
public static string ToJson(this proto.new_message.building_state obj){
JsonData jd = new JsonData ();
return jd.ToJson ();
}
}
