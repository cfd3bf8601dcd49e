/*
 * Returns the JSON of an empty JsonData and reads nothing from the argument.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_LeagueCastle_Empty_Point_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Get_LeagueCastle_Empty_Point_Request obj){
JsonData jd = new JsonData ();
return jd.ToJson ();
}
}
