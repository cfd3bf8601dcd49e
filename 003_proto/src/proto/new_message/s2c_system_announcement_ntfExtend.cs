/*
 * Serializes an s2c_system_announcement_ntf to a JSON object string with content, speed, times,
 * interval and reverce, each cast directly to JsonData under its own name; null sets none.
 */
namespace proto.new_message{
}
public static class s2c_system_announcement_ntfExtend
{
    public static string ToJson(this proto.new_message.s2c_system_announcement_ntf obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["content"] = (LitJson.JsonData)obj.content;
            jd["speed"] = (LitJson.JsonData)obj.speed;
            jd["times"] = (LitJson.JsonData)obj.times;
            jd["interval"] = (LitJson.JsonData)obj.interval;
            jd["reverce"] = (LitJson.JsonData)obj.reverce;
        }
        return jd.ToJson();
    }
}
