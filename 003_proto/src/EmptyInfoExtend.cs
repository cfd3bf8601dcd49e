/*
 * Turns the record into a JSON object string under the keys gridX, gridY and userID; a null record
 * adds no keys.
 */
using LitJson;

public static class EmptyInfoExtend
{
    public static  string ToJson(this proto.new_message.EmptyInfo obj)
    {
        JsonData jsonEmptyInfo = new JsonData();

        if (obj != null)
        {
            jsonEmptyInfo["gridX"] = obj.gridX;
            jsonEmptyInfo["gridY"] = obj.gridY;
            jsonEmptyInfo["userID"] = obj.userID;
        } 
        return jsonEmptyInfo.ToJson();
    }
}
