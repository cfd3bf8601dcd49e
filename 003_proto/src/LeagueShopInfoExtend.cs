/*
 * Turns a league shop into a JSON object string of its flush time and a gp array; each entry is
 * serialized by LeagueGroupShopInfoExtend and parsed back into a nested object.
 */
using LitJson;

public static class LeagueShopInfoExtend
{
    public static  string ToJson(this proto.new_message.LeagueShopInfo obj)
    {
        JsonData jsonLeagueShopInfo = new JsonData();

        if (obj != null)
        {
            jsonLeagueShopInfo["flush_time"] = obj.flush_time;
            JsonData gpJsons = new JsonData();
            gpJsons.SetJsonType(JsonType.Array);
            foreach (proto.new_message.LeagueGroupShopInfo m in obj.gp)
            {
                gpJsons.Add(JsonMapper.ToObject(LeagueGroupShopInfoExtend.ToJson(m)));
            }
            jsonLeagueShopInfo["gp"] = gpJsons;
        } 
        return jsonLeagueShopInfo.ToJson();
    }
}
