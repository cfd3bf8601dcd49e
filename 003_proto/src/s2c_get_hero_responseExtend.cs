/*
 * Converts a s2c_get_hero_response into JSON text with a single heroList array, each HeroInfo
 * nested as an object.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_hero_responseExtend
{
    public static string ToJson(this s2c_get_hero_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            JsonData heroList_array = new JsonData();
            foreach (HeroInfo heroList in obj.heroList)
            {
                // Round-tripping through ToJson and JsonMapper.ToObject turns each hero's JSON
                // string back into an object node.
                heroList_array.Add(JsonMapper.ToObject(heroList.ToJson()));
            }
            json["heroList"] = heroList_array;
        }
        return json.ToJson();
    }
}
