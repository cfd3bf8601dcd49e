/*
 * Turns a city relic record into a JSON object string of its instance id, relic id and end time; a
 * null record adds no keys.
 */
using LitJson;

public static class CityRelicInfoExtend
{
    public static  string ToJson(this proto.new_message.CityRelicInfo obj)
    {
        JsonData jsonCityRelicInfo = new JsonData();

        if (obj != null)
        {
            jsonCityRelicInfo["this_id"] = (long)obj.this_id;
            jsonCityRelicInfo["relic_id"] = (long)obj.relic_id;
            jsonCityRelicInfo["end_time"] = obj.end_time;
        } 
        return jsonCityRelicInfo.ToJson();
    }
}
