/*
 * Ignores the value passed in and returns the JSON of an empty JsonData.
 */
using LitJson;
using proto.new_message;

public static class SubMailTypeColExtend
{
public static string ToJson(this proto.new_message.SubMailTypeCol obj){
JsonData jd = new JsonData ();
return jd.ToJson ();
}
}
