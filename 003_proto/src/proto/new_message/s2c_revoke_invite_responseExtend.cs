/*
 * Serializes an s2c_revoke_invite_response to a JSON object string with error_id and user_id, or
 * sets no keys when the response is null.
 */
namespace proto.new_message{
}
public static class s2c_revoke_invite_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_revoke_invite_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (LitJson.JsonData)obj.error_id;
            jd["user_id"] = (LitJson.JsonData)obj.user_id;
        }
        return jd.ToJson();
    }
}
