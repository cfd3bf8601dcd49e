/*
 * Serializes a league friend list reply as error_code plus a friend_list array of EnemyLeagueInfo,
 * the same entry type the enemy list uses.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_league_friend_list_responseExtend
{
    public static string ToJson(this s2c_get_league_friend_list_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            // Untyped until the first Add, so an empty friend_list yields an untyped node, not [].
            JsonData friend_list_array = new JsonData();
            foreach (EnemyLeagueInfo friend_list in obj.friend_list)
            {
                // The string-to-object round trip keeps each friend entry as a nested JSON object.
                friend_list_array.Add(JsonMapper.ToObject(friend_list.ToJson()));
            }
            json["friend_list"] = friend_list_array;
        }
        return json.ToJson();
    }
}
