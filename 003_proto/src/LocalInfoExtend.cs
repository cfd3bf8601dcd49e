/*
 * Turns a location into a JSON object string under the keys kingdom, gird_x and gird_y; a null
 * location adds no keys.
 */
using LitJson;

public static class LocalInfoExtend
{
    public static  string ToJson(this proto.new_message.LocalInfo obj)
    {
        JsonData jsonLocalInfo = new JsonData();

        if (obj != null)
        {
            jsonLocalInfo["kingdom"] = obj.kingdom;
            jsonLocalInfo["gird_x"] = obj.gird_x;
            jsonLocalInfo["gird_y"] = obj.gird_y;
        } 
        return jsonLocalInfo.ToJson();
    }
}
