/*
 * Turns an equipment slot into a JSON object string; the equipment goes through
 * EquipmentInfoExtend and is kept as a JSON string value.
 */
using LitJson;

public static class EquipDataExtend
{
    public static  string ToJson(this proto.new_message.EquipData obj)
    {
        JsonData jsonEquipData = new JsonData();

        if (obj != null)
        {
            jsonEquipData["pos"] = (long)obj.pos;
            jsonEquipData["equip"] = EquipmentInfoExtend.ToJson(obj.equip);
        } 
        return jsonEquipData.ToJson();
    }
}
