/// <summary>
/// Turns an outside resource response into JSON text with one out_ key per resource: food, wood,
/// stone, iron, silver, indenture, manuscript and spice. reserve follows, and a null message sets
/// none of these nine keys.
/// </summary>
public static class s2c_outside_resource_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_outside_resource_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("out_food", obj.out_food);
      data.SetJson("out_wood", obj.out_wood);
      data.SetJson("out_stone", obj.out_stone);
      data.SetJson("out_iron", obj.out_iron);
      data.SetJson("out_silver", obj.out_silver);
      data.SetJson("out_indenture", obj.out_indenture);
      data.SetJson("out_manuscript", obj.out_manuscript);
      data.SetJson("out_spice", obj.out_spice);
      data.SetJson("reserve", obj.reserve);
		}
	  return data.ToJson();
    }
}
