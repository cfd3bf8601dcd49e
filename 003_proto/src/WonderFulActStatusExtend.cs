/*
 * Serializes a WonderFulActStatus's act_id and status into a JSON string. Null input writes no
 * fields.
 */
using LitJson;
using proto.new_message;

public static class WonderFulActStatusExtend
{
public static string ToJson(this proto.new_message.WonderFulActStatus obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["act_id"] = obj.act_id;

jd["status"] = obj.status;

}
return jd.ToJson ();
}
}
