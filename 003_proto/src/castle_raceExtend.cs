/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// castle_race
/// 
public static class castle_raceExtend
{
	/// <summary>
	/// The enum value is not read, so every castle_race gives the same text.
	/// </summary>
	public static string ToJson(this proto.new_message.castle_race obj)
	{
		JsonData jsonData = new JsonData();
		return jsonData.ToJson();
	}
}
