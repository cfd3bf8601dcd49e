/*
 * Converts a PointInfo, written with its namespace-qualified name, into a JSON string. The point
 * type is written as a number, and each of nine possible sub-infos is stored as a string value
 * holding its own serializer's JSON.
 */
using LitJson;
using proto.new_message;



public static class PointInfoExtend
{
	public static string ToJson(this proto.new_message.PointInfo obj)
	{
        JsonData json = new JsonData();
		if(obj != null)
		{
            // Ptype is cast to int before storage, so the JSON holds its numeric value.
            json["Ptype"] = (int)obj.Ptype;
            json["castle_info"] = CastleInfoExtend.ToJson(obj.castle_info);
            json["tribe_castle_info"] = TribecastleInfoExtend.ToJson(obj.tribe_castle_info);
            // Sub-infos are written whether or not they are set. Those with shown serializers,
            // such as monster_info, relic_info and march_info, give empty-JsonData text when null.
            json["monster_info"] = MonsterInfoExtend.ToJson(obj.monster_info);
            json["resource_info"] = ResourceInfoExtend.ToJson(obj.resource_info);
            json["march_info"] = MarchInfoExtend.ToJson(obj.march_info);
            json["league_castle"] = LeagueCastleInfoExtend.ToJson(obj.league_castle);
            json["empty_info"] = EmptyInfoExtend.ToJson(obj.empty_info);
            json["relic_info"] = RelicInfoExtend.ToJson(obj.relic_info);
            json["zone_info"] = ZoneInfoExtend.ToJson(obj.zone_info);
        }
        return json.ToJson();
	}
}
