/*
 * Turns a daily task summary into a JSON object string; a null summary adds no keys.
 */
using LitJson;

public static class DailyTaskBriefDataExtend
{
    public static  string ToJson(this proto.new_message.DailyTaskBriefData obj)
    {
        JsonData jsonDailyTaskBriefData = new JsonData();

        if (obj != null)
        {
            jsonDailyTaskBriefData["taskType"] = (long)obj.taskType;
            jsonDailyTaskBriefData["leftFlush"] = obj.leftFlush;
            jsonDailyTaskBriefData["surplus"] = (long)obj.surplus;
            jsonDailyTaskBriefData["reward"] = (long)obj.reward;
            // TarotCardExtend returns text, so tarot is stored as a JSON string value, not as a
            // nested object.
            jsonDailyTaskBriefData["tarot"] = TarotCardExtend.ToJson(obj.tarot);
            jsonDailyTaskBriefData["doing"] = (long)obj.doing;
        } 
        return jsonDailyTaskBriefData.ToJson();
    }
}
