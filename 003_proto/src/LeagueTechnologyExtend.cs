/*
 * Turns a league technology entry into a JSON object string of type, id, level, points, status and
 * reward item, each copied without a cast. A null entry adds no keys.
 */
using LitJson;

public static class LeagueTechnologyExtend
{
    public static  string ToJson(this proto.new_message.LeagueTechnology obj)
    {
        JsonData jsonLeagueTechnology = new JsonData();

        if (obj != null)
        {
            jsonLeagueTechnology["tech_type"] = obj.tech_type;
            jsonLeagueTechnology["tech_id"] = obj.tech_id;
            jsonLeagueTechnology["tech_level"] = obj.tech_level;
            jsonLeagueTechnology["tech_point"] = obj.tech_point;
            jsonLeagueTechnology["tech_status"] = obj.tech_status;
            jsonLeagueTechnology["reward_item"] = obj.reward_item;
        } 
        return jsonLeagueTechnology.ToJson();
    }
}
