/*
 * Serializes league_id plus every entry of help_id into a JSON object, the ids becoming a JSON
 * array in list order; null input writes neither key.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_help_afford_requestExtend  {

    public static string ToJson(this c2s_league_help_afford_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["league_id"] = (long)obj.league_id;    //uint to int
            // The node takes array type on the first Add, and each Add appends one id.
            JsonData help_idJd = new JsonData();
            foreach (ulong item in obj.help_id)
            {
                help_idJd.Add(new JsonData((double)item));    //ulong to double
            }
            jsonData["help_id"] = help_idJd;
        }

        return jsonData.ToJson();
    }
}
