/*
 * Builds JSON text for an s2c__Del_Friend_Response with error_id, type and roleid. A null message
 * sets no keys before it is serialized.
 */
using proto.new_message;

public static class s2c__Del_Friend_ResponseExtend
{
    public static string ToJson(this s2c__Del_Friend_Response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (long)obj.error_id;
            jd["type"] = obj.type;
            jd["roleid"] = obj.roleid;
        }
        return jd.ToJson();
    }
}
