using LitJson;
using proto.new_message;



/// <summary>
/// Converts a PbMShopItemInfo into a JSON string. It copies item_id, old_price, cur_price,
/// price_type, price_level and state under same-named keys; a null item adds no fields.
/// </summary>
public static class PbMShopItemInfoExtend
{
	public static string ToJson(this PbMShopItemInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["item_id"] = obj.item_id;
            json["old_price"] = obj.old_price;
            json["cur_price"] = obj.cur_price;
            json["price_type"] = obj.price_type;
            json["price_level"] = obj.price_level;
            json["state"] = obj.state;
        }
        return json.ToJson();
	}
}
