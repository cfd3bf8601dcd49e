/*
 * Converts a MapPointDetail into a JSON string. Each of its four detail sub-messages is stored as
 * a string value holding that sub-message's own JSON text.
 */
using LitJson;
using proto.new_message;



public static class MapPointDetailExtend
{
	public static string ToJson(this MapPointDetail obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            json["resDetail"] = ResourceInfoDetailExtend.ToJson(obj.resDetail);
            json["tribeDetail"] = TribecastleDetailExtend.ToJson(obj.tribeDetail);
            // A null monsterDetail still yields a value here, because MonsterInfoExtend returns
            // empty-JsonData text for null input.
            json["monsterDetail"] = MonsterInfoExtend.ToJson(obj.monsterDetail);
            json["relicDetail"] = RelicInfoDetailExtend.ToJson(obj.relicDetail);
        }
        return json.ToJson();
	}
}
