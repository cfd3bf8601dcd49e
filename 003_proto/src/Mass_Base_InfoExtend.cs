/*
 * Converts a Mass_Base_Info into a JSON string. Timing and army-count fields are copied directly,
 * while castle and target become string values holding their own serializers' JSON text.
 */
using LitJson;
using proto.new_message;



public static class Mass_Base_InfoExtend
{
	public static string ToJson(this Mass_Base_Info obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["mass_id"] = obj.mass_id;
            json["mass_state"] = obj.mass_state;
            json["castle"] = CastleInfoExtend.ToJson(obj.castle);
            // PointInfoExtend itself stores its sub-infos as strings, so target is JSON text whose
            // fields contain further escaped JSON text.
            json["target"] = PointInfoExtend.ToJson(obj.target);
            json["total_time"] = obj.total_time;
            json["left_time"] = obj.left_time;
            json["allow_army"] = obj.allow_army;
            json["cur_army"] = obj.cur_army;
            json["total_march"] = obj.total_march;
            json["cur_march"] = obj.cur_march;
        }
        return json.ToJson();
	}
}
