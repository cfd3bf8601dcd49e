/*
 * Flattens a s2c_get_hospital_data_response into one JSON object of six scalar keys, error_code
 * through max_hospital_cap, copied straight from the message fields; a null response sets no keys.
 */
using proto.new_message;
using LitJson;

public static class s2c_get_hospital_data_responseExtend
{
    public static string ToJson(this s2c_get_hospital_data_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            json["city_id"] = obj.city_id;
            json["pos_index"] = obj.pos_index;
            json["hospital_cap"] = obj.hospital_cap;
            json["cur_hurt_num"] = obj.cur_hurt_num;
            json["max_hospital_cap"] = obj.max_hospital_cap;
        }
        return json.ToJson();
    }
}
