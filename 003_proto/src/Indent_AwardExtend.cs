/*
 * Turns an award into a JSON object string of silver, league fund, manuscript, item id and item
 * count, each cast to long; a null award adds no keys.
 */
using LitJson;

public static class Indent_AwardExtend
{
    public static  string ToJson(this proto.new_message.Indent_Award obj)
    {
        JsonData jsonIndent_Award = new JsonData();

        if (obj != null)
        {
            jsonIndent_Award["silver"] = (long)obj.silver;
            jsonIndent_Award["leagueFund"] = (long)obj.leagueFund;
            jsonIndent_Award["manuscript"] = (long)obj.manuscript;
            jsonIndent_Award["itemID"] = (long)obj.itemID;
            jsonIndent_Award["itemCount"] = (long)obj.itemCount;
        } 
        return jsonIndent_Award.ToJson();
    }
}
