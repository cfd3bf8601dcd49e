/*
 * Serializes an s2c_save_story_response to a JSON object string holding only its error_id; a null
 * response sets no key.
 */
namespace proto.new_message{
}
public static class s2c_save_story_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_save_story_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (LitJson.JsonData)obj.error_id;
        }
        return jd.ToJson();
    }
}
