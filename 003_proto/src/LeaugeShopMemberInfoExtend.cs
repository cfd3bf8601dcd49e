/*
 * Turns a league shop member into a JSON object string of rank level, name and power; a null
 * member adds no keys.
 */
using LitJson;

public static class LeaugeShopMemberInfoExtend
{
    public static  string ToJson(this proto.new_message.LeaugeShopMemberInfo obj)
    {
        JsonData jsonLeaugeShopMemberInfo = new JsonData();

        if (obj != null)
        {
            jsonLeaugeShopMemberInfo["rank_level"] = obj.rank_level;
            jsonLeaugeShopMemberInfo["member_name"] = obj.member_name;
            jsonLeaugeShopMemberInfo["member_power"] = obj.member_power;
        } 
        return jsonLeaugeShopMemberInfo.ToJson();
    }
}
