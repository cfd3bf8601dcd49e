using proto.new_message;
using LitJson;

/// <summary>
/// Copies error_id, city_id, army_id, army_count and title_id of a train army reply into a JSON
/// object and returns its text; a null reply sets no keys.
/// </summary>
public static class s2c_get_train_army_responseExtend
{
    public static string ToJson(this s2c_get_train_army_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_id"] = obj.error_id;
            json["city_id"] = obj.city_id;
            json["army_id"] = obj.army_id;
            json["army_count"] = obj.army_count;
            json["title_id"] = obj.title_id;
        }
        return json.ToJson();
    }
}
