/*
 * Returns the JSON of an empty JsonData and reads nothing from the argument.
 */
using LitJson;
using proto.new_message;

public static class SystemTypeExtend
{
public static string ToJson(this proto.new_message.SystemType obj){
JsonData jd = new JsonData ();
return jd.ToJson ();
}
}
