/*
 * Converts a Mass_Info into a JSON string: the base mass data as a text value, plus an array of
 * marches.
 */
using LitJson;
using proto.new_message;



public static class Mass_InfoExtend
{
	public static string ToJson(this Mass_Info obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            // mass_info is the string returned by Mass_Base_InfoExtend, not a nested object.
            json["mass_info"] = Mass_Base_InfoExtend.ToJson(obj.mass_info);
            JsonData march_info = new JsonData();
            foreach(proto.new_message.MarchInfo march_info_val in obj.march_info)
            {
                // Each MarchInfo is serialized and reparsed, so march_info holds objects.
                march_info.Add(LitJson.JsonMapper.ToObject(MarchInfoExtend.ToJson(march_info_val)));
            }
            json["march_info"] = march_info;
        }
        return json.ToJson();
	}
}
