using LitJson;
using proto.new_message;



/// <summary>
/// Converts a PlayerAidArmy into a JSON string. The player's name, rank and arrival time sit beside
/// an aid_list array.
/// </summary>
public static class PlayerAidArmyExtend
{
	public static string ToJson(this PlayerAidArmy obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["player_name"] = obj.player_name;
            json["player_rank"] = obj.player_rank;
            json["arrived_time"] = obj.arrived_time;
            JsonData aid_list = new JsonData();
            foreach(proto.new_message.AidArmyInfo aid_list_val in obj.aid_list)
            {
                // Each AidArmyInfo is serialized by AidArmyInfoExtend and reparsed with
                // JsonMapper.ToObject, so aid_list holds nested objects, not quoted text.
                aid_list.Add(LitJson.JsonMapper.ToObject(AidArmyInfoExtend.ToJson(aid_list_val)));
            }
            json["aid_list"] = aid_list;
        }
        return json.ToJson();
	}
}
