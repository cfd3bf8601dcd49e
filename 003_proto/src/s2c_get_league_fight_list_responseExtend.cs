/*
 * Serializes a league fight list reply as error_code plus a fight_list array; each LeagueFightInfo
 * is converted through its own ToJson and reparsed.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_league_fight_list_responseExtend
{
    public static string ToJson(this s2c_get_league_fight_list_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            // Untyped until the first Add, so an empty fight_list yields an untyped node, not [].
            JsonData fight_list_array = new JsonData();
            foreach (LeagueFightInfo fight_list in obj.fight_list)
            {
                // Parsing the child's JSON text back with JsonMapper.ToObject nests it as an
                // object, not a string.
                fight_list_array.Add(JsonMapper.ToObject(fight_list.ToJson()));
            }
            json["fight_list"] = fight_list_array;
        }
        return json.ToJson();
    }
}
