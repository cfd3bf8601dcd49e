/* warning: auto-generated file. manual modification is not recommended */

using proto.new_message;
using LitJson;

///
/// league_donate_price_info
/// 
public static class league_donate_price_infoExtend
{
	/// <summary>
	/// Writes eight keys, a cur and a fur value for each of food, wood, stone and iron; a null obj
	/// writes none.
	/// </summary>
	public static string ToJson(this proto.new_message.league_donate_price_info obj)
	{
		JsonData jsonData = new JsonData();
		if (obj != null)
		{
			// Every value is cast to double, so integer inputs beyond 2^53 may round.
			jsonData["food_cur"] = (double)obj.food_cur;
			jsonData["food_fur"] = (double)obj.food_fur;
			jsonData["wood_cur"] = (double)obj.wood_cur;
			jsonData["wood_fur"] = (double)obj.wood_fur;
			jsonData["stone_cur"] = (double)obj.stone_cur;
			jsonData["stone_fur"] = (double)obj.stone_fur;
			jsonData["iron_cur"] = (double)obj.iron_cur;
			jsonData["iron_fur"] = (double)obj.iron_fur;
		}
		return jsonData.ToJson();
	}
}
