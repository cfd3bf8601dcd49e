/*
 * Serializes city_id, cast to long, into a JSON object string for this reward request; a null
 * request writes no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_practice_army_reward_requestExtend  {

    public static string ToJson(this c2s_practice_army_reward_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["city_id"] = (long)obj.city_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
