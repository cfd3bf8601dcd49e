/*
 * Turns a league fight into a JSON object string holding its type, attacker and defender sides,
 * and two times. Each side goes through its own extension and is stored as a JSON string value,
 * not as a nested object.
 */
using LitJson;

public static class LeagueFightInfoExtend
{
    public static  string ToJson(this proto.new_message.LeagueFightInfo obj)
    {
        JsonData jsonLeagueFightInfo = new JsonData();

        if (obj != null)
        {
            jsonLeagueFightInfo["fight_type"] = obj.fight_type;
            jsonLeagueFightInfo["player_attacker"] = PlayerFightInfoExtend.ToJson(obj.player_attacker);
            jsonLeagueFightInfo["mass_attacker"] = Mass_Base_InfoExtend.ToJson(obj.mass_attacker);
            jsonLeagueFightInfo["player_defender"] = PlayerFightInfoExtend.ToJson(obj.player_defender);
            // LeagueCastleFightInfoExtend checks for null, so a missing castle defender still
            // yields this key with an empty serialization.
            jsonLeagueFightInfo["lcastle_defender"] = LeagueCastleFightInfoExtend.ToJson(obj.lcastle_defender);
            jsonLeagueFightInfo["tribe_defender"] = TribeGroundInfoExtend.ToJson(obj.tribe_defender);
            jsonLeagueFightInfo["zone_defender"] = ZoneGroundInfoExtend.ToJson(obj.zone_defender);
            jsonLeagueFightInfo["left_time"] = obj.left_time;
            jsonLeagueFightInfo["init_time"] = obj.init_time;
        } 
        return jsonLeagueFightInfo.ToJson();
    }
}
