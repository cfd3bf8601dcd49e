/*
 * Turns a legend record into a JSON object string; hold_info goes through HoldInfoExtend, which
 * yields an empty serialization on null, and is stored as a string value.
 */
using LitJson;

public static class LegendInfoExtend
{
    public static  string ToJson(this proto.new_message.LegendInfo obj)
    {
        JsonData jsonLegendInfo = new JsonData();

        if (obj != null)
        {
            jsonLegendInfo["this_id"] = (long)obj.this_id;
            jsonLegendInfo["relic_id"] = (long)obj.relic_id;
            jsonLegendInfo["state"] = obj.state;
            jsonLegendInfo["hold_info"] = HoldInfoExtend.ToJson(obj.hold_info);
            jsonLegendInfo["refresh_time"] = obj.refresh_time;
        } 
        return jsonLegendInfo.ToJson();
    }
}
