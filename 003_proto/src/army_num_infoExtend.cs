/*
 * Serializes an army_num_info's config_id with its all, normal and hurt counts into a JSON string.
 * Null input writes no fields.
 */
using LitJson;
using proto.new_message;

public static class army_num_infoExtend
{
public static string ToJson(this proto.new_message.army_num_info obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["config_id"] = obj.config_id;

jd["all_count"] = obj.all_count;

jd["normal_count"] = obj.normal_count;

jd["hurt_count"] = obj.hurt_count;

}
return jd.ToJson ();
}
}
