/*
 * Turns an item record into a JSON object string with ids, count, property, extend and two
 * property lists; each list element is parsed back into a nested object. A null item adds no keys.
 */
using LitJson;

public static class ItemInfoExtend
{
    public static  string ToJson(this proto.new_message.ItemInfo obj)
    {
        JsonData jsonItemInfo = new JsonData();

        if (obj != null)
        {
            jsonItemInfo["Item_Id"] = (long)obj.Item_Id;
            jsonItemInfo["Item_count"] = (long)obj.Item_count;
            jsonItemInfo["property"] = obj.property;
            jsonItemInfo["extend"] = obj.extend;
            // This holder is not typed up front; LitJson's Add makes it an array, so its type
            // comes only from the first element.
            JsonData main_propertyJsons = new JsonData();
            foreach (proto.new_message.EquipProperty m in obj.main_property)
            {
                main_propertyJsons.Add(JsonMapper.ToObject(EquipPropertyExtend.ToJson(m)));
            }
            jsonItemInfo["main_property"] = main_propertyJsons;
      
            JsonData sub_propertyJsons = new JsonData();
            foreach (proto.new_message.EquipProperty m in obj.sub_property)
            {
                sub_propertyJsons.Add(JsonMapper.ToObject(EquipPropertyExtend.ToJson(m)));
            }
            jsonItemInfo["sub_property"] = sub_propertyJsons;
        } 
        return jsonItemInfo.ToJson();
    }
}
