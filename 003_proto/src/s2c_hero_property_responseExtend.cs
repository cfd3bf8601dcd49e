using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a hero property reply as heroid plus a hero_property array of EquipProperty objects.
/// </summary>
public static class s2c_hero_property_responseExtend
{
    public static string ToJson(this s2c_hero_property_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["heroid"] = obj.heroid;
            // Untyped until the first Add, so an empty hero_property yields an untyped node, not
            // [].
            JsonData hero_property_array = new JsonData();
            foreach (EquipProperty hero_property in obj.hero_property)
            {
                // Each EquipProperty's JSON text is reparsed so it nests as an object.
                hero_property_array.Add(JsonMapper.ToObject(hero_property.ToJson()));
            }
            json["hero_property"] = hero_property_array;
        }
        return json.ToJson();
    }
}
