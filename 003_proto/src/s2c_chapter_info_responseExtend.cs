using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_chapter_info_response: chapter_id as a long, a task_list array of
/// nested objects, then chapter_state.
/// </summary>
public static class s2c_chapter_info_responseExtend
{
    public static string ToJson(this s2c_chapter_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["chapter_id"] = (long)obj.chapter_id;
            {
                jd["task_list"] = new LitJson.JsonData();
                foreach(var i in obj.task_list)
                {
                    // Each task's text is reparsed into an object, and the first Add turns
                    // task_list into an array.
                    jd["task_list"].Add(LitJson.JsonMapper.ToObject(chapter_task_infoExtend.ToJson(i)));
                }
            }
            jd["chapter_state"] = obj.chapter_state;
        }
        return jd.ToJson();
    }
}
