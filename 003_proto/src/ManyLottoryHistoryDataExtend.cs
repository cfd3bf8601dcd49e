/*
 * Converts a ManyLottoryHistoryData into a JSON string whose player_list array holds one entry per
 * LottoryHistoryData.
 */
using LitJson;
using proto.new_message;



public static class ManyLottoryHistoryDataExtend
{
	public static string ToJson(this ManyLottoryHistoryData obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            JsonData player_list = new JsonData();
            foreach(proto.new_message.LottoryHistoryData player_list_val in obj.player_list)
            {
                // Each entry goes to text via LottoryHistoryDataExtend and is reparsed with
                // JsonMapper.ToObject, so it nests as an object, not a string.
                player_list.Add(LitJson.JsonMapper.ToObject(LottoryHistoryDataExtend.ToJson(player_list_val)));
            }
            json["player_list"] = player_list;
        }
        return json.ToJson();
	}
}
