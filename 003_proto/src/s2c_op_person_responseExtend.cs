/// <summary>
/// Serializes a person operation response to JSON text with error_id, op and roleid; a null message
/// sets none of them.
/// </summary>
public static class s2c_op_person_responseExtend
{
	public static string ToJson(this proto.new_message.s2c_op_person_response obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_id", obj.error_id);
      data.SetJson("op", obj.op);
      data.SetJson("roleid", obj.roleid);
		}
	  return data.ToJson();
    }
}
