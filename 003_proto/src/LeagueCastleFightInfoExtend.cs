/*
 * Turns a league castle fight target into a JSON object string of tag, position and kingdom; a
 * null value adds no keys, so LeagueFightInfoExtend gets an empty serialization when
 * lcastle_defender is null.
 */
using LitJson;

public static class LeagueCastleFightInfoExtend
{
    public static  string ToJson(this proto.new_message.LeagueCastleFightInfo obj)
    {
        JsonData jsonLeagueCastleFightInfo = new JsonData();

        if (obj != null)
        {
            jsonLeagueCastleFightInfo["league_tag"] = obj.league_tag;
            jsonLeagueCastleFightInfo["posx"] = obj.posx;
            jsonLeagueCastleFightInfo["posy"] = obj.posy;
            jsonLeagueCastleFightInfo["kingdom_id"] = obj.kingdom_id;
        } 
        return jsonLeagueCastleFightInfo.ToJson();
    }
}
