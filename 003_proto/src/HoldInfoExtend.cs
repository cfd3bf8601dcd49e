/*
 * Turns a hold record into a JSON object string of kingdom, player id and name, league id and tag,
 * and end time. A null record adds no keys, and LegendInfoExtend embeds this text as a string
 * value.
 */
using LitJson;

public static class HoldInfoExtend
{
    public static  string ToJson(this proto.new_message.HoldInfo obj)
    {
        JsonData jsonHoldInfo = new JsonData();

        if (obj != null)
        {
            jsonHoldInfo["hold_kingdom"] = obj.hold_kingdom;
            jsonHoldInfo["player_id"] = obj.player_id;
            jsonHoldInfo["player_name"] = obj.player_name;
            jsonHoldInfo["league_id"] = (long)obj.league_id;
            jsonHoldInfo["league_tag"] = obj.league_tag;
            jsonHoldInfo["end_time"] = obj.end_time;
        } 
        return jsonHoldInfo.ToJson();
    }
}
