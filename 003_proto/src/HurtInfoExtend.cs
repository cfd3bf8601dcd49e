/*
 * Turns a hurt entry into a JSON object string of army id and count; a null entry adds no keys.
 */
using LitJson;

public static class HurtInfoExtend
{
    public static  string ToJson(this proto.new_message.HurtInfo obj)
    {
        JsonData jsonHurtInfo = new JsonData();

        if (obj != null)
        {
            jsonHurtInfo["army_id"] = obj.army_id;
            jsonHurtInfo["count"] = obj.count;
        } 
        return jsonHurtInfo.ToJson();
    }
}
