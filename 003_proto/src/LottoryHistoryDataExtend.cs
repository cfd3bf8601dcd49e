/*
 * Turns a history entry into a JSON object string of player name, item and reserve; the item goes
 * through Reward_Item_DataExtend and is stored as a JSON string value.
 */
using LitJson;

public static class LottoryHistoryDataExtend
{
    public static  string ToJson(this proto.new_message.LottoryHistoryData obj)
    {
        JsonData jsonLottoryHistoryData = new JsonData();

        if (obj != null)
        {
            jsonLottoryHistoryData["player_name"] = obj.player_name;
            jsonLottoryHistoryData["item"] = Reward_Item_DataExtend.ToJson(obj.item);
            jsonLottoryHistoryData["reserve"] = obj.reserve;
        } 
        return jsonLottoryHistoryData.ToJson();
    }
}
