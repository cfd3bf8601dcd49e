/*
 * Turns a past war record into a JSON object string of league name, tag, level, power, language,
 * result, flag and end time; a null record adds no keys.
 */
using LitJson;

public static class HistoryWarInfoExtend
{
    public static  string ToJson(this proto.new_message.HistoryWarInfo obj)
    {
        JsonData jsonHistoryWarInfo = new JsonData();

        if (obj != null)
        {
            jsonHistoryWarInfo["league_name"] = obj.league_name;
            jsonHistoryWarInfo["league_tag"] = obj.league_tag;
            jsonHistoryWarInfo["league_lv"] = obj.league_lv;
            jsonHistoryWarInfo["league_power"] = obj.league_power;
            jsonHistoryWarInfo["league_language"] = obj.league_language;
            jsonHistoryWarInfo["result"] = obj.result;
            // The flag comes back as text and is stored as a JSON string value, not as a nested
            // object.
            jsonHistoryWarInfo["league_flag"] = league_flag_infoExtend.ToJson(obj.league_flag);
            jsonHistoryWarInfo["end_time"] = obj.end_time;
        } 
        return jsonHistoryWarInfo.ToJson();
    }
}
