using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a player item reply: error_code and type, then an ItemGroup array of ItemInfo
/// objects.
/// </summary>
public static class s2c_getplayeritem_responseExtend
{
    public static string ToJson(this s2c_getplayeritem_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            // Both casts to long make JsonData hold these two fields as numbers.
            json["error_code"] = (long)obj.error_code;
            json["type"] = (long)obj.type;
            // Untyped until the first Add, so an empty ItemGroup yields an untyped node, not [].
            JsonData ItemGroup_array = new JsonData();
            foreach (ItemInfo ItemGroup in obj.ItemGroup)
            {
                // Each ItemInfo's JSON text is reparsed so it nests as an object.
                ItemGroup_array.Add(JsonMapper.ToObject(ItemGroup.ToJson()));
            }
            json["ItemGroup"] = ItemGroup_array;
        }
        return json.ToJson();
    }
}
