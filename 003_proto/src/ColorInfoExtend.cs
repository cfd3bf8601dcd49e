/*
 * Turns a color record into a JSON object string holding its type and its r, g and b channel
 * values; a null record adds no keys.
 */
using LitJson;

public static class ColorInfoExtend
{
    public static  string ToJson(this proto.new_message.ColorInfo obj)
    {
        JsonData jsonColorInfo = new JsonData();

        if (obj != null)
        {
            jsonColorInfo["color_type"] = obj.color_type;
            jsonColorInfo["color_r"] = obj.color_r;
            jsonColorInfo["color_g"] = obj.color_g;
            jsonColorInfo["color_b"] = obj.color_b;
        } 
        return jsonColorInfo.ToJson();
    }
}
