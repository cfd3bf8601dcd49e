/*
 * Writes city_id and eggs_id, both cast to long, into a JSON object and returns its text; null
 * input writes neither key.
 */
using LitJson;
using proto.new_message;

public static class c2s_map_eggs_reward_requestExtend  {

    public static string ToJson(this c2s_map_eggs_reward_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["city_id"] = (long)obj.city_id;    //uint to int
            jsonData["eggs_id"] = (long)obj.eggs_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
