/*
 * Converts a MagicGoods into a JSON string with goods and contribution; a null message adds no
 * fields.
 */
using LitJson;
using proto.new_message;



public static class MagicGoodsExtend
{
	public static string ToJson(this MagicGoods obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["goods"] = obj.goods;
            json["contribution"] = obj.contribution;
        }
        return json.ToJson();
	}
}
