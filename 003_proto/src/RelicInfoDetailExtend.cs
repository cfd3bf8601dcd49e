using LitJson;
using proto.new_message;



/// <summary>
/// Converts a RelicInfoDetail into a JSON string. base_info and carry_info are stored as string
/// values holding their serializers' output.
/// </summary>
public static class RelicInfoDetailExtend
{
	public static string ToJson(this RelicInfoDetail obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["base_info"] = RelicInfoExtend.ToJson(obj.base_info);
            json["carry_info"] = CarryRelicInfoExtend.ToJson(obj.carry_info);
        }
        return json.ToJson();
	}
}
