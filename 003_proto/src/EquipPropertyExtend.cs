/*
 * Turns one equipment property into a JSON object string of type, value and growth rate; a null
 * property adds no keys.
 */
using LitJson;

public static class EquipPropertyExtend
{
    public static  string ToJson(this proto.new_message.EquipProperty obj)
    {
        JsonData jsonEquipProperty = new JsonData();

        if (obj != null)
        {
            jsonEquipProperty["propertytype"] = obj.propertytype;
            jsonEquipProperty["value"] = obj.value;
            jsonEquipProperty["growthrate"] = obj.growthrate;
        } 
        return jsonEquipProperty.ToJson();
    }
}
