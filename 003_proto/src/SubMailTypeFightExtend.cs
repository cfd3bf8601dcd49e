/*
 * Writes no member of the argument and returns an empty JsonData's JSON.
 */
using LitJson;
using proto.new_message;

public static class SubMailTypeFightExtend
{
public static string ToJson(this proto.new_message.SubMailTypeFight obj){
JsonData jd = new JsonData ();
return jd.ToJson ();
}
}
