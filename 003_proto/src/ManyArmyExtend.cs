/*
 * Converts a ManyArmy into a JSON string whose army_list array holds one entry per ArmyInfo.
 */
using LitJson;
using proto.new_message;



public static class ManyArmyExtend
{
	public static string ToJson(this ManyArmy obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            JsonData army_list = new JsonData();
            foreach(proto.new_message.ArmyInfo army_list_val in obj.army_list)
            {
                // Each ArmyInfo is turned into text and parsed back with JsonMapper.ToObject, so
                // the array holds nested objects rather than quoted strings.
                army_list.Add(LitJson.JsonMapper.ToObject(ArmyInfoExtend.ToJson(army_list_val)));
            }
            json["army_list"] = army_list;
        }
        return json.ToJson();
	}
}
