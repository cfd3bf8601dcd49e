/*
 * Serializes a tile build response: city_id widened to long, the tile_info and build_info lists as
 * arrays of reparsed per-item JSON, and reserve unchanged. A null message adds no fields.
 */
using LitJson;

public static class s2c_tile_build_responseExtend {
public static string ToJson(this proto.new_message.s2c_tile_build_response obj){
	JsonData jd = new JsonData();
	if(obj != null){
		jd["city_id"] =(long)obj.city_id;
		{
			JsonData jd_1 = new JsonData();
			// Each land entry's ToJson text is parsed back so the array holds objects rather than
			// strings.
			foreach(proto.new_message.city_land_info iter in obj.tile_info){
				jd_1.Add(JsonMapper.ToObject(iter.ToJson()));
			}
			jd["tile_info"] =jd_1;
		}
		{
			JsonData jd_1 = new JsonData();
			foreach(proto.new_message.city_build_info iter in obj.build_info){
				jd_1.Add(JsonMapper.ToObject(iter.ToJson()));
			}
			jd["build_info"] =jd_1;
		}
		jd["reserve"] =obj.reserve;
	}

	return jd.ToJson();
}
}
