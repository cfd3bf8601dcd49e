/*
 * Serializes a c2s_Get_Magic_Record_Request's single castle_id field into a JSON string.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_Magic_Record_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Get_Magic_Record_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["castle_id"] = obj.castle_id;

}
return jd.ToJson ();
}
}
