/*
 * Serializes a Reward_List to JSON. Each reward_info is turned into a string by its ToJson, then
 * parsed back so it nests in reward_list as an object.
 */
using LitJson;
using proto.new_message;

public static class Reward_ListExtend
{
public static string ToJson(this proto.new_message.Reward_List obj){
JsonData jd = new JsonData ();
if(obj != null){
JsonData jd_reward_list = new JsonData();
foreach (proto.new_message.reward_info val in  obj.reward_list){
jd_reward_list.Add(JsonMapper.ToObject(val.ToJson()));
}
jd["reward_list"] = jd_reward_list;

}
return jd.ToJson ();
}
}
