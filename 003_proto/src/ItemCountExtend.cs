/*
 * Turns an item count into a JSON object string of total and left; a null value adds no keys.
 */
using LitJson;

public static class ItemCountExtend
{
    public static  string ToJson(this proto.new_message.ItemCount obj)
    {
        JsonData jsonItemCount = new JsonData();

        if (obj != null)
        {
            jsonItemCount["total"] = obj.total;
            jsonItemCount["left"] = obj.left;
        } 
        return jsonItemCount.ToJson();
    }
}
