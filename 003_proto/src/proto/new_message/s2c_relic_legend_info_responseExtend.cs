/*
 * Serializes an s2c_relic_legend_info_response to a JSON object string whose only key,
 * leaged_list, holds each LegendInfo as a nested object.
 */
namespace proto.new_message{
}
public static class s2c_relic_legend_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_relic_legend_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            LitJson.JsonData leaged_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.LegendInfo i in obj.leaged_list)
            {
                // Text from LegendInfoExtend is parsed back into JsonData before it is added to
                // the array.
                leaged_listJsonArray8.Add(LitJson.JsonMapper.ToObject(LegendInfoExtend.ToJson(i)));
            }
            jd["leaged_list"] = leaged_listJsonArray8;
        }
        return jd.ToJson();
    }
}
