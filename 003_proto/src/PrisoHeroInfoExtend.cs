using LitJson;
using proto.new_message;



/// <summary>
/// Converts a PrisoHeroInfo into a JSON string. It copies the hero's id, icon, name and level, the
/// owner's name and tag, and left_time under same-named keys; a null hero adds no fields.
/// </summary>
public static class PrisoHeroInfoExtend
{
	public static string ToJson(this PrisoHeroInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["hero_id"] = obj.hero_id;
            json["hero_icon"] = obj.hero_icon;
            json["hero_name"] = obj.hero_name;
            json["hero_level"] = obj.hero_level;
            json["owner_name"] = obj.owner_name;
            json["owner_tag"] = obj.owner_tag;
            json["left_time"] = obj.left_time;
        }
        return json.ToJson();
	}
}
