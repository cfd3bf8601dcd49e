/// <summary>
/// Serializes an s2c_league_group_shop_response: gpshopRecords via LeagueShopInfoExtend, then
/// errcode.
/// </summary>
public static class s2c_league_group_shop_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_group_shop_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            // The nested result is a string, so gpshopRecords holds JSON text.
            ld["gpshopRecords"] = LeagueShopInfoExtend.ToJson(obj.gpshopRecords);
            ld["errcode"] = obj.errcode;
        }
        return ld.ToJson();
    }
}
