/*
 * Turns one daily task into a JSON object string of ids, state, reward, times, special reward and
 * hero id; a null task adds no keys.
 */
using LitJson;

public static class DailyTaskDataExtend
{
    public static  string ToJson(this proto.new_message.DailyTaskData obj)
    {
        JsonData jsonDailyTaskData = new JsonData();

        if (obj != null)
        {
            // Values cast to long pass through JsonData's long conversion, because LitJson has no
            // implicit conversion for unsigned types.
            jsonDailyTaskData["taskid"] = (long)obj.taskid;
            jsonDailyTaskData["taskState"] = (long)obj.taskState;
            jsonDailyTaskData["reward"] = obj.reward;
            jsonDailyTaskData["totalTime"] = obj.totalTime;
            jsonDailyTaskData["leftTime"] = obj.leftTime;
            jsonDailyTaskData["cipherID"] = (long)obj.cipherID;
            jsonDailyTaskData["special_reward"] = obj.special_reward;
            jsonDailyTaskData["hero_id"] = (long)obj.hero_id;
        } 
        return jsonDailyTaskData.ToJson();
    }
}
