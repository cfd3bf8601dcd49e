/*
 * Turns a league castle record into a JSON object string of league id, name, flag, level, grid
 * position, lose flag, fighter tag and extend. A null record adds no keys.
 */
using LitJson;

public static class LeagueCastleInfoExtend
{
    public static  string ToJson(this proto.new_message.LeagueCastleInfo obj)
    {
        JsonData jsonLeagueCastleInfo = new JsonData();

        if (obj != null)
        {
            jsonLeagueCastleInfo["league_id"] = (long)obj.league_id;
            jsonLeagueCastleInfo["leagueName"] = obj.leagueName;
            // league_flag is copied as the field's own value, unlike the files that pass a flag
            // through league_flag_infoExtend.
            jsonLeagueCastleInfo["league_flag"] = obj.league_flag;
            jsonLeagueCastleInfo["league_Lv"] = obj.league_Lv;
            jsonLeagueCastleInfo["gridX"] = obj.gridX;
            jsonLeagueCastleInfo["gridY"] = obj.gridY;
            jsonLeagueCastleInfo["isLose"] = obj.isLose;
            jsonLeagueCastleInfo["fighter_tag"] = obj.fighter_tag;
            jsonLeagueCastleInfo["extend"] = obj.extend;
        } 
        return jsonLeagueCastleInfo.ToJson();
    }
}
