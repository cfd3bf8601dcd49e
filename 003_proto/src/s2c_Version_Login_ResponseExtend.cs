/// <summary>
/// Serializes a login reply into a JSON object string: the error code, challenge, user and kingdom
/// ids, session key, server address and port, times and reserve.
/// </summary>
public static class s2c_Version_Login_ResponseExtend
{
  public static string ToJson(this proto.new_message.s2c_Version_Login_Response obj)
  {
    var jsonObj = new LitJson.JsonData();
    if (obj != null)
    {
      jsonObj["error_code"] = (long)obj.error_code;
      jsonObj["challenge"] = obj.challenge;
      // user_id, reg_time and last_login_time are cast to double, so they are written as
      // floating-point numbers; kingdom and sever_port are cast to long.
      jsonObj["user_id"] = (double)obj.user_id;
      jsonObj["kingdom"] = (long)obj.kingdom;
      jsonObj["session_key"] = obj.session_key;
      jsonObj["sever_ip"] = obj.sever_ip;
      jsonObj["sever_port"] = (long)obj.sever_port;
      jsonObj["reg_time"] = (double)obj.reg_time;
      jsonObj["last_login_time"] = (double)obj.last_login_time;
      jsonObj["reserve"] = obj.reserve;
    }
    return jsonObj.ToJson();
  }
}
