/*
 * Serializes castle_id, cast to long, into a JSON object string for this upgrade request; a null
 * request writes nothing.
 */
using LitJson;
using proto.new_message;

public static class c2s_magic_level_upgarde_requestExtend  {

    public static string ToJson(this c2s_magic_level_upgarde_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["castle_id"] = (long)obj.castle_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
