/*
 * Turns a limited activity into a JSON object string of id, activities_tate, life time, score and
 * stage level; the id, life time and score are cast to long. A null activity adds no keys.
 */
using LitJson;

public static class LimitActivitiesInfoExtend
{
    public static  string ToJson(this proto.new_message.LimitActivitiesInfo obj)
    {
        JsonData jsonLimitActivitiesInfo = new JsonData();

        if (obj != null)
        {
            jsonLimitActivitiesInfo["activities_id"] = (long)obj.activities_id;
            jsonLimitActivitiesInfo["activities_tate"] = obj.activities_tate;
            jsonLimitActivitiesInfo["activities_life_time"] = (long)obj.activities_life_time;
            jsonLimitActivitiesInfo["activities_score"] = (long)obj.activities_score;
            jsonLimitActivitiesInfo["stage_level"] = obj.stage_level;
        } 
        return jsonLimitActivitiesInfo.ToJson();
    }
}
