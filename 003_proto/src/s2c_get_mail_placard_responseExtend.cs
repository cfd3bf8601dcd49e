/*
 * Serializes a mail placard reply as a single placard array, each Placard converted by its own
 * ToJson and reparsed into an object.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_mail_placard_responseExtend
{
    public static string ToJson(this s2c_get_mail_placard_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            // No SetJsonType here, so with no placards the node stays untyped instead of becoming
            // [].
            JsonData placard_array = new JsonData();
            foreach (Placard placard in obj.placard)
            {
                placard_array.Add(JsonMapper.ToObject(placard.ToJson()));
            }
            json["placard"] = placard_array;
        }
        return json.ToJson();
    }
}
