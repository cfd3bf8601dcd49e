/*
 * Serializes member_id, cast to long, into a JSON object string for a transfer request; null input
 * writes no key.
 */
using LitJson;
using proto.new_message;

public static class c2s_league_transfer_requestExtend  {

    public static string ToJson(this c2s_league_transfer_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            jsonData["member_id"] = (long)obj.member_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
