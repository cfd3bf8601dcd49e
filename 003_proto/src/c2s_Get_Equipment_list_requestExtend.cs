/*
 * Ignores its argument and returns the JSON of a fresh, empty JsonData.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_Equipment_list_requestExtend
{
public static string ToJson(this proto.new_message.c2s_Get_Equipment_list_request obj){
JsonData jd = new JsonData ();
return jd.ToJson ();
}
}
