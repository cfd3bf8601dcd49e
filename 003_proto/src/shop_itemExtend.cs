/*
 * Writes a shop item's id, widened to long, and its count as a two-key JSON object.
 */
using LitJson;

public static class shop_itemExtend {
public static string ToJson(this proto.new_message.shop_item obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["item_id"] =(long)obj.item_id;
		jd["item_count"] =obj.item_count;
	}

	return jd.ToJson();
}
}
