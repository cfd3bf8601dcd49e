/*
 * Turns an equipment instance into a JSON object string: scalar ids come first, then five lists of
 * attribute groups and properties, each built as a JSON array. Each list element is serialized to
 * text by its own extension and then parsed back with JsonMapper.ToObject, so every array holds
 * nested objects rather than strings. A null equipment adds no keys.
 */
using LitJson;

public static class EquipmentInfoExtend
{
    public static  string ToJson(this proto.new_message.EquipmentInfo obj)
    {
        JsonData jsonEquipmentInfo = new JsonData();

        if (obj != null)
        {
            // The long casts go through JsonData's long conversion, because LitJson has no
            // implicit conversion for unsigned types.
            jsonEquipmentInfo["ins_id"] = (long)obj.ins_id;
            jsonEquipmentInfo["item_id"] = (long)obj.item_id;
            jsonEquipmentInfo["hero_id"] = (long)obj.hero_id;
            jsonEquipmentInfo["pos"] = (long)obj.pos;
            jsonEquipmentInfo["quality"] = (long)obj.quality;
            JsonData group_dataJsons = new JsonData();
            group_dataJsons.SetJsonType(JsonType.Array);
            // An empty list adds nothing, so the holder is typed as an array up front.
            foreach (proto.new_message.AttrGroup m in obj.group_data)
            {
                // The round trip through text makes each element a nested object; adding the
                // string directly would store it as a JSON string.
                group_dataJsons.Add(JsonMapper.ToObject(AttrGroupExtend.ToJson(m)));
            }
            jsonEquipmentInfo["group_data"] = group_dataJsons;
      
            JsonData main_propertyJsons = new JsonData();
            main_propertyJsons.SetJsonType(JsonType.Array);
            // foreach needs each list to be non-null; an empty list leaves the array empty but
            // still typed as an array.
            foreach (proto.new_message.EquipProperty m in obj.main_property)
            {
                main_propertyJsons.Add(JsonMapper.ToObject(EquipPropertyExtend.ToJson(m)));
            }
            jsonEquipmentInfo["main_property"] = main_propertyJsons;
      
            JsonData sub_propertyJsons = new JsonData();
            sub_propertyJsons.SetJsonType(JsonType.Array);
            foreach (proto.new_message.EquipProperty m in obj.sub_property)
            {
                sub_propertyJsons.Add(JsonMapper.ToObject(EquipPropertyExtend.ToJson(m)));
            }
            jsonEquipmentInfo["sub_property"] = sub_propertyJsons;
      
            // refine_property and gem_property go through EquipPropertyExtend in the same way as
            // the main and sub lists.
            JsonData refine_propertyJsons = new JsonData();
            refine_propertyJsons.SetJsonType(JsonType.Array);
            foreach (proto.new_message.EquipProperty m in obj.refine_property)
            {
                refine_propertyJsons.Add(JsonMapper.ToObject(EquipPropertyExtend.ToJson(m)));
            }
            jsonEquipmentInfo["refine_property"] = refine_propertyJsons;
            jsonEquipmentInfo["extend"] = obj.extend;
            JsonData gem_propertyJsons = new JsonData();
            gem_propertyJsons.SetJsonType(JsonType.Array);
            foreach (proto.new_message.EquipProperty m in obj.gem_property)
            {
                gem_propertyJsons.Add(JsonMapper.ToObject(EquipPropertyExtend.ToJson(m)));
            }
            jsonEquipmentInfo["gem_property"] = gem_propertyJsons;
        } 
        return jsonEquipmentInfo.ToJson();
    }
}
