/*
 * Serializes a league enemy list reply as error_code plus an enemy_list array; each
 * EnemyLeagueInfo is converted through its own ToJson and reparsed.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_league_enemy_list_responseExtend
{
    public static string ToJson(this s2c_get_league_enemy_list_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            // Untyped until the first Add, so an empty enemy_list yields an untyped node, not [].
            JsonData enemy_list_array = new JsonData();
            foreach (EnemyLeagueInfo enemy_list in obj.enemy_list)
            {
                // Parsing the child's JSON text back with JsonMapper.ToObject nests it as an
                // object, not a string.
                enemy_list_array.Add(JsonMapper.ToObject(enemy_list.ToJson()));
            }
            json["enemy_list"] = enemy_list_array;
        }
        return json.ToJson();
    }
}
