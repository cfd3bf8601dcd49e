/*
 * Serializes a c2s_Get_Magic_Box_Info_Request's single type field into a JSON string.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_Magic_Box_Info_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Get_Magic_Box_Info_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["type"] = obj.type;

}
return jd.ToJson ();
}
}
