/*
 * Serializes an equipment enchantment request to JSON, casting equip_id and enchat_level to long
 * and copying reserve unchanged; null requests add no keys.
 */
using LitJson;
using ProtoBuf;
using proto.new_message;

public static class c2s_equipment_enchantment_requestExtend
{

    public static string ToJson(this proto.new_message.c2s_equipment_enchantment_request obj)
    {
       JsonData jsonData = new JsonData();
       
       if (obj != null)
       {
       jsonData["equip_id"] = (long)obj.equip_id;
       jsonData["enchat_level"] = (long)obj.enchat_level;
       jsonData["reserve"] = obj.reserve;

       }
       
       return jsonData.ToJson();
    }
}
