/*
 * Turns a dragon box record into a JSON object string of item id, times, item count, total time
 * and left time; a null record adds no keys.
 */
using LitJson;

public static class DragonBoxInfoExtend
{
    public static  string ToJson(this proto.new_message.DragonBoxInfo obj)
    {
        JsonData jsonDragonBoxInfo = new JsonData();

        if (obj != null)
        {
            jsonDragonBoxInfo["itemid"] = (long)obj.itemid;
            jsonDragonBoxInfo["times"] = obj.times;
            jsonDragonBoxInfo["itemcount"] = obj.itemcount;
            jsonDragonBoxInfo["total_time"] = obj.total_time;
            jsonDragonBoxInfo["left_time"] = obj.left_time;
        } 
        return jsonDragonBoxInfo.ToJson();
    }
}
