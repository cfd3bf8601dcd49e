/*
 * Turns a collected resource entry into a JSON object string of type, count and item id; a null
 * entry adds no keys.
 */
using LitJson;

public static class CollectResExtend
{
    public static  string ToJson(this proto.new_message.CollectRes obj)
    {
        JsonData jsonCollectRes = new JsonData();

        if (obj != null)
        {
            jsonCollectRes["rtype"] = obj.rtype;
            jsonCollectRes["rcount"] = obj.rcount;
            jsonCollectRes["itemid"] = (long)obj.itemid;
        } 
        return jsonCollectRes.ToJson();
    }
}
