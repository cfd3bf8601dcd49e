/*
 * Returns the JSON text of a fresh, empty JsonData; no field of the message is read, whether or
 * not it is null.
 */
using LitJson;

public static class tiles_stateExtend {
public static string ToJson(this proto.new_message.tiles_state obj){
	JsonData jd = new JsonData();

	return jd.ToJson();
}
}
