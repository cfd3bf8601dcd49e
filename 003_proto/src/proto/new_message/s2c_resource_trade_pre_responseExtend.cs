/*
 * Serializes an s2c_resource_trade_pre_response into a flat JSON object string of ten scalar
 * fields, each cast to JsonData under its own name: error_code, city_cess, res_max, march_time,
 * march_type, and the target's role, city, kingdom and grid x and y.
 */
namespace proto.new_message{
}
public static class s2c_resource_trade_pre_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_resource_trade_pre_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        // With a null response no key is set.
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["city_cess"] = (LitJson.JsonData)obj.city_cess;
            jd["res_max"] = (LitJson.JsonData)obj.res_max;
            jd["march_time"] = (LitJson.JsonData)obj.march_time;
            jd["target_role_id"] = (LitJson.JsonData)obj.target_role_id;
            jd["target_city_id"] = (LitJson.JsonData)obj.target_city_id;
            jd["target_kingdom"] = (LitJson.JsonData)obj.target_kingdom;
            jd["target_grid_x"] = (LitJson.JsonData)obj.target_grid_x;
            jd["target_grid_y"] = (LitJson.JsonData)obj.target_grid_y;
            jd["march_type"] = (LitJson.JsonData)obj.march_type;
        }
        return jd.ToJson();
    }
}
