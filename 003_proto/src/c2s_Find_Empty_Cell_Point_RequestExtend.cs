/*
 * Serializes a c2s_Find_Empty_Cell_Point_Request's start_x, start_y, radius and reserve into a
 * JSON string. Null input writes no fields.
 */
using LitJson;
using proto.new_message;

public static class c2s_Find_Empty_Cell_Point_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Find_Empty_Cell_Point_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["start_x"] = obj.start_x;

jd["start_y"] = obj.start_y;

jd["radius"] = obj.radius;

jd["reserve"] = obj.reserve;

}
return jd.ToJson ();
}
}
