/*
 * Serializes a ShopRecord's buy_time, name, item_id, item_count and members into a JSON string.
 * Null input writes no fields.
 */
using LitJson;
using proto.new_message;

public static class ShopRecordExtend
{
public static string ToJson(this proto.new_message.ShopRecord obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["buy_time"] = obj.buy_time;

jd["name"] = obj.name;

jd["item_id"] = obj.item_id;

jd["item_count"] = obj.item_count;

jd["members"] = obj.members;

}
return jd.ToJson ();
}
}
