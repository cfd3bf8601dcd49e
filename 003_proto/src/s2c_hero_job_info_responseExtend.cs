using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a hero job info reply as error_id plus a jobInfoList array of PlayerJobInfo objects.
/// </summary>
public static class s2c_hero_job_info_responseExtend
{
    public static string ToJson(this s2c_hero_job_info_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            // Untyped until the first Add, so an empty jobInfoList yields an untyped node, not [].
            JsonData jobInfoList_array = new JsonData();
            foreach (PlayerJobInfo jobInfoList in obj.jobInfoList)
            {
                // Each job entry's JSON text is reparsed with JsonMapper.ToObject so it nests as
                // an object.
                jobInfoList_array.Add(JsonMapper.ToObject(jobInfoList.ToJson()));
            }
            json["jobInfoList"] = jobInfoList_array;
        }
        return json.ToJson();
    }
}
