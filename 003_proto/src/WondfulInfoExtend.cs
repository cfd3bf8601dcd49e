/*
 * Serializes a WondfulInfo, including a reward2 array built by parsing each Reward_Item_Data's
 * ToJson output back into an object.
 */
using LitJson;
using proto.new_message;

public static class WondfulInfoExtend
{
public static string ToJson(this proto.new_message.WondfulInfo obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["wondul_id"] = obj.wondul_id;

jd["type_id"] = obj.type_id;

jd["cur_data"] = obj.cur_data;

jd["need_data"] = obj.need_data;

jd["get_reward"] = obj.get_reward;

JsonData jd_reward2 = new JsonData();
// Typing the value as an array first keeps reward2 an array even when there are no rewards.
jd_reward2.SetJsonType(JsonType.Array);
foreach (proto.new_message.Reward_Item_Data val in  obj.reward2){
jd_reward2.Add(JsonMapper.ToObject(val.ToJson()));
}
jd["reward2"] = jd_reward2;

jd["extend"] = obj.extend;

}
return jd.ToJson ();
}
}
