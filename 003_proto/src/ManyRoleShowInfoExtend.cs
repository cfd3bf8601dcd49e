/*
 * Converts a ManyRoleShowInfo into a JSON string whose roleInfo array has one entry per
 * role_show_info_pb.
 */
using LitJson;
using proto.new_message;



public static class ManyRoleShowInfoExtend
{
	public static string ToJson(this ManyRoleShowInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            JsonData roleInfo = new JsonData();
            foreach(proto.new_message.role_show_info_pb roleInfo_val in obj.roleInfo)
            {
                // Each role is turned into text by role_show_info_pbExtend and then reparsed, so
                // the array holds objects rather than strings.
                roleInfo.Add(LitJson.JsonMapper.ToObject(role_show_info_pbExtend.ToJson(roleInfo_val)));
            }
            json["roleInfo"] = roleInfo;
        }
        return json.ToJson();
	}
}
