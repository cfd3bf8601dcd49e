/*
 * Serializes a c2s_Get_TarPoint_Request's castle_id, type, level, res_id and camera_x and camera_y
 * into a JSON string under matching keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_TarPoint_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Get_TarPoint_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["castle_id"] = obj.castle_id;

jd["type"] = obj.type;

jd["level"] = obj.level;

jd["res_id"] = obj.res_id;

jd["camera_x"] = obj.camera_x;

jd["camera_y"] = obj.camera_y;

}
return jd.ToJson ();
}
}
