/*
 * Serializes an s2c_put_on_equip_response into a JSON object string holding error_id, heroid,
 * equipid and pos; a null response sets no keys.
 */
namespace proto.new_message{
}
public static class s2c_put_on_equip_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_put_on_equip_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (LitJson.JsonData)obj.error_id;
            jd["heroid"] = (LitJson.JsonData)obj.heroid;
            jd["equipid"] = (LitJson.JsonData)obj.equipid;
            jd["pos"] = (LitJson.JsonData)obj.pos;
        }
        return jd.ToJson();
    }
}
