/*
 * Builds the JSON text for a hero equipment reply: heroid, plus an equiplist array holding every
 * EquipData as a nested object.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_hero_equip_responseExtend
{
    public static string ToJson(this s2c_get_hero_equip_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["heroid"] = obj.heroid;
            // Without SetJsonType this node only becomes an array on the first Add, so an empty
            // equiplist leaves it untyped.
            JsonData equiplist_array = new JsonData();
            foreach (EquipData equiplist in obj.equiplist)
            {
                // Each EquipData is serialized by its own ToJson and parsed back with
                // JsonMapper.ToObject, so it nests as an object instead of a quoted string.
                equiplist_array.Add(JsonMapper.ToObject(equiplist.ToJson()));
            }
            json["equiplist"] = equiplist_array;
        }
        return json.ToJson();
    }
}
