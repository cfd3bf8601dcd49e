/*
 * Serializes an s2c_practice_army_reward_response into a JSON object string with its error_id,
 * city_id and food_num fields under keys of the same names.
 */
namespace proto.new_message{
}
public static class s2c_practice_army_reward_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_practice_army_reward_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (LitJson.JsonData)obj.error_id;
            jd["city_id"] = (LitJson.JsonData)obj.city_id;
            jd["food_num"] = (LitJson.JsonData)obj.food_num;
        }
        return jd.ToJson();
    }
}
