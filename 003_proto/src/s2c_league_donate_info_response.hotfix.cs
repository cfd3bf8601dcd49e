/// <summary>
/// Serializes an s2c_league_donate_info_response into a flat JSON object of march, target and
/// resource fields, with price as the one nested message.
/// </summary>
public static class s2c_league_donate_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_donate_info_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["march_time"] = obj.march_time;
            // target_kingdom and march_type are cast to long; the other scalars convert as they
            // are.
            ld["target_kingdom"] = (long)obj.target_kingdom;
            ld["target_grid_x"] = obj.target_grid_x;
            ld["target_grid_y"] = obj.target_grid_y;
            ld["march_type"] = (long)obj.march_type;
            ld["res_Tax"] = obj.res_Tax;
            ld["res_max"] = obj.res_max;
            // price is the string from league_donate_price_infoExtend, so it stays quoted JSON
            // text inside this object.
            ld["price"] = league_donate_price_infoExtend.ToJson(obj.price);
            ld["price_update_ltime"] = obj.price_update_ltime;
        }
        return ld.ToJson();
    }
}
