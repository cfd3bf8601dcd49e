/*
 * Turns a legend magic box into a JSON object string of item id, state, total time and current
 * time; a null box adds no keys.
 */
using LitJson;

public static class LegendMagicBoxInfoExtend
{
    public static  string ToJson(this proto.new_message.LegendMagicBoxInfo obj)
    {
        JsonData jsonLegendMagicBoxInfo = new JsonData();

        if (obj != null)
        {
            jsonLegendMagicBoxInfo["itemid"] = (long)obj.itemid;
            jsonLegendMagicBoxInfo["state"] = obj.state;
            jsonLegendMagicBoxInfo["total_time"] = obj.total_time;
            jsonLegendMagicBoxInfo["cur_time"] = obj.cur_time;
        } 
        return jsonLegendMagicBoxInfo.ToJson();
    }
}
