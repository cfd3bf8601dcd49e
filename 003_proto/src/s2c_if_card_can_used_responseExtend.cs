using proto.new_message;
using LitJson;

/// <summary>
/// Copies six scalar fields of a card usability reply, error_code, castle_id, tar_castle_id,
/// card_id, state and reverse, into a JSON object and returns its text; a null reply sets none.
/// </summary>
public static class s2c_if_card_can_used_responseExtend
{
    public static string ToJson(this s2c_if_card_can_used_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            json["error_code"] = obj.error_code;
            json["castle_id"] = obj.castle_id;
            json["tar_castle_id"] = obj.tar_castle_id;
            json["card_id"] = obj.card_id;
            json["state"] = obj.state;
            json["reverse"] = obj.reverse;
        }
        return json.ToJson();
    }
}
