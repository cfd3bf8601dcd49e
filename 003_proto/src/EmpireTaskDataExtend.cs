/*
 * Turns an empire task into a JSON object string of its id with the needed and current values; a
 * null task adds no keys.
 */
using LitJson;

public static class EmpireTaskDataExtend
{
    public static  string ToJson(this proto.new_message.EmpireTaskData obj)
    {
        JsonData jsonEmpireTaskData = new JsonData();

        if (obj != null)
        {
            jsonEmpireTaskData["id"] = (long)obj.id;
            jsonEmpireTaskData["need"] = obj.need;
            jsonEmpireTaskData["cur"] = obj.cur;
        } 
        return jsonEmpireTaskData.ToJson();
    }
}
