using LitJson;
using proto.new_message;

/// <summary>
/// Extension that writes a league donate info request as a JSON object with four fields.
/// </summary>
public static class c2s_league_donate_info_requestExtend  {

    public static string ToJson(this c2s_league_donate_info_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            // A double holds integer IDs exactly only up to 2^53 (9007199254740992).
            jsonData["role_id"] = (double)obj.role_id;    //ulong to double
            jsonData["city_id"] = (double)obj.city_id;    //ulong to double
            jsonData["target_role_id"] = (double)obj.target_role_id;    //ulong to double
            // Widened to long so JsonData stores it as a long.
            jsonData["resource_type"] = (long)obj.resource_type;    //int to long
        }

        return jsonData.ToJson();
    }
}
