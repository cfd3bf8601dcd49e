using LitJson;
using proto.new_message;



/// <summary>
/// Converts a PbItemInMShop into a JSON string whose item array holds one entry per
/// PbMShopItemInfo.
/// </summary>
public static class PbItemInMShopExtend
{
	public static string ToJson(this PbItemInMShop obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            JsonData item = new JsonData();
            foreach(proto.new_message.PbMShopItemInfo item_val in obj.item)
            {
                // Each shop item goes to text via PbMShopItemInfoExtend and is reparsed, so the
                // array holds objects rather than strings.
                item.Add(LitJson.JsonMapper.ToObject(PbMShopItemInfoExtend.ToJson(item_val)));
            }
            json["item"] = item;
        }
        return json.ToJson();
	}
}
