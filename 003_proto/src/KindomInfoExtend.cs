/*
 * Turns a kingdom record into a JSON object string of id, kingdom name, league name, king name,
 * language, start time, protect time and state; a null record adds no keys.
 */
using LitJson;

public static class KindomInfoExtend
{
    public static  string ToJson(this proto.new_message.KindomInfo obj)
    {
        JsonData jsonKindomInfo = new JsonData();

        if (obj != null)
        {
            jsonKindomInfo["kingdom_id"] = obj.kingdom_id;
            jsonKindomInfo["kingdom_name"] = obj.kingdom_name;
            jsonKindomInfo["league_name"] = obj.league_name;
            jsonKindomInfo["king_name"] = obj.king_name;
            jsonKindomInfo["language"] = obj.language;
            jsonKindomInfo["start_time"] = obj.start_time;
            jsonKindomInfo["protect_time"] = obj.protect_time;
            jsonKindomInfo["state"] = obj.state;
        } 
        return jsonKindomInfo.ToJson();
    }
}
