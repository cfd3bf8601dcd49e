/// <summary>
/// Serializes an order list response to JSON text: error_code, order_type, four arrays of nested
/// objects, and my_order. Each array follows one pattern. A fresh container is made, every entry is
/// serialized with its own ToJson and parsed back by JsonMapper.ToObject, and the result is stored
/// under its key.
/// </summary>
public static class s2c_order_list_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_order_list_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      // order_type goes in directly from its ToJson, so unlike the list entries it is not parsed
      // again.
      data["order_type"] = obj.order_type.ToJson();
      // An empty order_list means no Add call, so this container, like the three below it, is
      // stored without array type.
      LitJson.JsonData order_list_json = new LitJson.JsonData();
      foreach (proto.new_message.OrderInfo order_list_item in obj.order_list)
      {
        order_list_json.Add(LitJson.JsonMapper.ToObject(order_list_item.ToJson()));
      }
      data["order_list"] = order_list_json;
      LitJson.JsonData player_order_list_json = new LitJson.JsonData();
      foreach (proto.new_message.OrderPlayerData player_order_list_item in obj.player_order_list)
      {
        player_order_list_json.Add(LitJson.JsonMapper.ToObject(player_order_list_item.ToJson()));
      }
      data["player_order_list"] = player_order_list_json;
      LitJson.JsonData city_hero_order_list_json = new LitJson.JsonData();
      foreach (proto.new_message.OrderCityOrHeroData city_hero_order_list_item in obj.city_hero_order_list)
      {
        city_hero_order_list_json.Add(LitJson.JsonMapper.ToObject(city_hero_order_list_item.ToJson()));
      }
      data["city_hero_order_list"] = city_hero_order_list_json;
      LitJson.JsonData league_orede_list_json = new LitJson.JsonData();
      foreach (proto.new_message.OrderLeagueData league_orede_list_item in obj.league_orede_list)
      {
        league_orede_list_json.Add(LitJson.JsonMapper.ToObject(league_orede_list_item.ToJson()));
      }
      data["league_orede_list"] = league_orede_list_json;
      data.SetJson("my_order", obj.my_order);
		}
	  return data.ToJson();
    }
}
