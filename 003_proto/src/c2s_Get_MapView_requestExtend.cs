/*
 * Serializes a c2s_Get_MapView_request's gird_x and gird_y into JSON, keeping the fields' spelling
 * as keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_Get_MapView_requestExtend
{
public static string ToJson(this proto.new_message.c2s_Get_MapView_request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["gird_x"] = obj.gird_x;

jd["gird_y"] = obj.gird_y;

}
return jd.ToJson ();
}
}
