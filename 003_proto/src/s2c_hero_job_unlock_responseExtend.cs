using proto.new_message;
using LitJson;

/// <summary>
/// Writes the error_id and jobid of a hero job unlock reply into a JSON object and returns its
/// text.
/// </summary>
public static class s2c_hero_job_unlock_responseExtend
{
    public static string ToJson(this s2c_hero_job_unlock_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            json["jobid"] = obj.jobid;
        }
        return json.ToJson();
    }
}
