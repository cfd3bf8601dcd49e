/*
 * Serializes a c2s_Create_Mass_Request. army_list is written through its own ToJson call, and the
 * castle, target grid, hero, wait and reserve fields are copied directly.
 */
using LitJson;
using proto.new_message;

public static class c2s_Create_Mass_RequestExtend
{
public static string ToJson(this proto.new_message.c2s_Create_Mass_Request obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["castle_id"] = obj.castle_id;

jd["target_grid_x"] = obj.target_grid_x;

jd["target_grid_y"] = obj.target_grid_y;

jd["army_list"] = obj.army_list.ToJson();

jd["hero_id"] = obj.hero_id;

jd["waitingSecond"] = obj.waitingSecond;

jd["reserve"] = obj.reserve;

}
return jd.ToJson ();
}
}
