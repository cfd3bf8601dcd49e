/*
 * Turns a league group shop entry into a JSON object string of item, members, count, quality,
 * price, joins and end time; a null entry adds no keys.
 */
using LitJson;

public static class LeagueGroupShopInfoExtend
{
    public static  string ToJson(this proto.new_message.LeagueGroupShopInfo obj)
    {
        JsonData jsonLeagueGroupShopInfo = new JsonData();

        if (obj != null)
        {
            jsonLeagueGroupShopInfo["item_id"] = (long)obj.item_id;
            jsonLeagueGroupShopInfo["members"] = obj.members;
            jsonLeagueGroupShopInfo["item_count"] = obj.item_count;
            jsonLeagueGroupShopInfo["quality"] = (long)obj.quality;
            jsonLeagueGroupShopInfo["price"] = obj.price;
            // joins is not typed up front; Add on the first value makes it an array, and each uint
            // is widened to long.
            JsonData joinsJsons = new JsonData();
            foreach (uint v in obj.joins)
            {
		joinsJsons.Add(new JsonData((long)v));
            }
            jsonLeagueGroupShopInfo["joins"] = joinsJsons;
            jsonLeagueGroupShopInfo["end_time"] = obj.end_time;
        } 
        return jsonLeagueGroupShopInfo.ToJson();
    }
}
