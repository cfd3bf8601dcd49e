/*
 * Turns a log entry into a JSON object string of role name, config id, config_num and log time; a
 * null entry adds no keys.
 */
using LitJson;

public static class LogInfoExtend
{
    public static  string ToJson(this proto.new_message.LogInfo obj)
    {
        JsonData jsonLogInfo = new JsonData();

        if (obj != null)
        {
            jsonLogInfo["role_name"] = obj.role_name;
            jsonLogInfo["config_id"] = obj.config_id;
            jsonLogInfo["config_num"] = obj.config_num;
            jsonLogInfo["log_time"] = obj.log_time;
        } 
        return jsonLogInfo.ToJson();
    }
}
