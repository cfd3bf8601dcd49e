/*
 * Converts a MagicRecordInfo into a JSON string with role_name, league_tag, magic_id and
 * magic_time, each under the same key; a null record adds no fields.
 */
using LitJson;
using proto.new_message;



public static class MagicRecordInfoExtend
{
	public static string ToJson(this MagicRecordInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["role_name"] = obj.role_name;
            json["league_tag"] = obj.league_tag;
            json["magic_id"] = obj.magic_id;
            json["magic_time"] = obj.magic_time;
        }
        return json.ToJson();
	}
}
