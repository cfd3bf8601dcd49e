/*
 * Turns an item list into a JSON object string with one item_list array; each item is serialized
 * by ItemInfoExtend and parsed back, so the array holds objects.
 */
using LitJson;

public static class ItemListExtend
{
    public static  string ToJson(this proto.new_message.ItemList obj)
    {
        JsonData jsonItemList = new JsonData();

        if (obj != null)
        {
            JsonData item_listJsons = new JsonData();
            item_listJsons.SetJsonType(JsonType.Array);
            foreach (proto.new_message.ItemInfo m in obj.item_list)
            {
                item_listJsons.Add(JsonMapper.ToObject(ItemInfoExtend.ToJson(m)));
            }
            jsonItemList["item_list"] = item_listJsons;
        } 
        return jsonItemList.ToJson();
    }
}
