/*
 * Serializes a league war history reply as error_code plus a war_list array, each HistoryWarInfo
 * nested via its own ToJson.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_league_history_war_list_responseExtend
{
    public static string ToJson(this s2c_get_league_history_war_list_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            // Untyped until the first Add, so an empty war_list yields an untyped node, not [].
            JsonData war_list_array = new JsonData();
            foreach (HistoryWarInfo war_list in obj.war_list)
            {
                // JsonMapper.ToObject parses each entry's JSON text back into a node so it nests
                // as an object.
                war_list_array.Add(JsonMapper.ToObject(war_list.ToJson()));
            }
            json["war_list"] = war_list_array;
        }
        return json.ToJson();
    }
}
