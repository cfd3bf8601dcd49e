/// <summary>
/// Serializes the extended login response to JSON text with nine keys. They run from error_code and
/// user_id, through kingdom, session_key, sever_ip and sever_port, to reg_time, last_login_time and
/// reserve. A null message sets none of them.
/// </summary>
public static class s2c_login_responseExExtend
{
	public static string ToJson(this proto.new_message.s2c_login_responseEx obj)
	{
	  LitJson.JsonData data = new LitJson.JsonData();
		if (obj != null)
		{
      data.SetJson("error_code", obj.error_code);
      data.SetJson("user_id", obj.user_id);
      data.SetJson("kingdom", obj.kingdom);
      data.SetJson("session_key", obj.session_key);
      data.SetJson("sever_ip", obj.sever_ip);
      data.SetJson("sever_port", obj.sever_port);
      data.SetJson("reg_time", obj.reg_time);
      data.SetJson("last_login_time", obj.last_login_time);
      data.SetJson("reserve", obj.reserve);
		}
	  return data.ToJson();
    }
}
