using LitJson;
using proto.new_message;



/// <summary>
/// Converts a MonsterInfo into a JSON string. Its level, grid position, id, life values and
/// left_time go under same-named keys; a null monster adds no fields.
/// </summary>
public static class MonsterInfoExtend
{
	public static string ToJson(this MonsterInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["monsterLevel"] = obj.monsterLevel;
            json["gridX"] = obj.gridX;
            json["gridY"] = obj.gridY;
            json["id"] = obj.id;
            json["cur_life"] = obj.cur_life;
            json["total_life"] = obj.total_life;
            json["left_time"] = obj.left_time;
        }
        return json.ToJson();
	}
}
