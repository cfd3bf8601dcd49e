using LitJson;
using proto.new_message;

/// <summary>
/// Extension that writes a hero help application for a league.
/// </summary>
public static class c2s_league_help_apply_hero_requestExtend  {

    public static string ToJson(this c2s_league_help_apply_hero_request obj)
    {
        JsonData jsonData = new JsonData();

        if (null != obj)
        {
            // city_id and league_id are cast to long, while user_id is a ulong and is sent as a
            // double.
            jsonData["city_id"] = (long)obj.city_id;    //uint to int
            jsonData["user_id"] = (double)obj.user_id;    //ulong to double
            jsonData["league_id"] = (long)obj.league_id;    //uint to int
            // No cast here; the implicit JsonData conversion applies.
            jsonData["hero_id"] = obj.hero_id;    //uint to int
        }

        return jsonData.ToJson();
    }
}
