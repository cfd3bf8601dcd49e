/*
 * Serializes a TarotCard. tarotID is written directly, and each TatotCipher's ToJson string is
 * parsed back so cipher holds nested objects.
 */
using LitJson;
using proto.new_message;

public static class TarotCardExtend
{
public static string ToJson(this proto.new_message.TarotCard obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["tarotID"] = obj.tarotID;

JsonData jd_cipher = new JsonData();
foreach (proto.new_message.TatotCipher val in  obj.cipher){
jd_cipher.Add(JsonMapper.ToObject(val.ToJson()));
}
jd["cipher"] = jd_cipher;

}
return jd.ToJson ();
}
}
