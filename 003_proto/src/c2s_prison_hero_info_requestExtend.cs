/*
 * Serializes castle_id, cast to long, into a JSON object string; null input leaves the object
 * without keys.
 */
using LitJson;
using proto.new_message;

public static class c2s_prison_hero_info_requestExtend  {

    public static string ToJson(this c2s_prison_hero_info_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["castle_id"] = (long)obj.castle_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
