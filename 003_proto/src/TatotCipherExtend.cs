/*
 * Serializes a TatotCipher's cipherID and cipherState into a JSON string. Null input writes no
 * fields.
 */
using LitJson;
using proto.new_message;

public static class TatotCipherExtend
{
public static string ToJson(this proto.new_message.TatotCipher obj){
JsonData jd = new JsonData ();
if(obj != null){
jd["cipherID"] = obj.cipherID;

jd["cipherState"] = obj.cipherState;

}
return jd.ToJson ();
}
}
