/*
 * Serializes a Reward_Item_Data's item_type, item_id and item_num into a JSON string under the
 * same key names.
 */
using LitJson;
using proto.new_message;

public static class Reward_Item_DataExtend
{
public static string ToJson(this proto.new_message.Reward_Item_Data obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["item_type"] = obj.item_type;

jd["item_id"] = obj.item_id;

jd["item_num"] = obj.item_num;

}
return jd.ToJson ();
}
}
