/*
 * Serializes castle_id and skill_id, each cast to long, into a JSON object string; when the
 * request is null neither key is set.
 */
using LitJson;
using proto.new_message;

public static class c2s_magic_skill_upgrade_requestExtend  {

    public static string ToJson(this c2s_magic_skill_upgrade_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["castle_id"] = (long)obj.castle_id;    //uint to int
            jsonData["skill_id"] = (long)obj.skill_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
