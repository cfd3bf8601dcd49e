/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// castle_state
/// 
public static class castle_stateExtend
{
	/// <summary>
	/// The enum value is never read, so the output is the same for any state.
	/// </summary>
	public static string ToJson(this proto.new_message.castle_state obj)
	{
		JsonData jsonData = new JsonData();
		return jsonData.ToJson();
	}
}
