/*
 * Turns a free magic box record into a JSON object string of item id, count, total time and left
 * time; a null record adds no keys.
 */
using LitJson;

public static class FreeMagicBoxInfoExtend
{
    public static  string ToJson(this proto.new_message.FreeMagicBoxInfo obj)
    {
        JsonData jsonFreeMagicBoxInfo = new JsonData();

        if (obj != null)
        {
            jsonFreeMagicBoxInfo["itemid"] = (long)obj.itemid;
            jsonFreeMagicBoxInfo["count"] = obj.count;
            jsonFreeMagicBoxInfo["total_time"] = obj.total_time;
            jsonFreeMagicBoxInfo["left_time"] = obj.left_time;
        } 
        return jsonFreeMagicBoxInfo.ToJson();
    }
}
