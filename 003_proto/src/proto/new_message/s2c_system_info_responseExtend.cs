/*
 * Serializes an s2c_system_info_response to a JSON object string: open_type first, then five
 * arrays, then interior_reform, military_reform and target_system as scalars. freedom_list,
 * resson_list and honour_list hold RuleSystem entries built by RuleSystemExtend; interior_list and
 * military_list hold CountrySystem entries built by CountrySystemExtend. Every array is filled the
 * same way, with one holder per list.
 */
namespace proto.new_message{
}
public static class s2c_system_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_system_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["open_type"] = (LitJson.JsonData)obj.open_type;
            LitJson.JsonData freedom_listJsonArray8 = new LitJson.JsonData();
            // Each entry is written to text and parsed back with JsonMapper.ToObject, so it nests
            // as an object; a null list makes foreach throw.
            foreach (proto.new_message.RuleSystem i in obj.freedom_list)
            {
                freedom_listJsonArray8.Add(LitJson.JsonMapper.ToObject(RuleSystemExtend.ToJson(i)));
            }
            jd["freedom_list"] = freedom_listJsonArray8;
            LitJson.JsonData resson_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.RuleSystem i in obj.resson_list)
            {
                resson_listJsonArray8.Add(LitJson.JsonMapper.ToObject(RuleSystemExtend.ToJson(i)));
            }
            jd["resson_list"] = resson_listJsonArray8;
            LitJson.JsonData honour_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.RuleSystem i in obj.honour_list)
            {
                honour_listJsonArray8.Add(LitJson.JsonMapper.ToObject(RuleSystemExtend.ToJson(i)));
            }
            jd["honour_list"] = honour_listJsonArray8;
            LitJson.JsonData interior_listJsonArray8 = new LitJson.JsonData();
            // The interior and military lists switch to CountrySystemExtend, matching their
            // element type.
            foreach (proto.new_message.CountrySystem i in obj.interior_list)
            {
                interior_listJsonArray8.Add(LitJson.JsonMapper.ToObject(CountrySystemExtend.ToJson(i)));
            }
            jd["interior_list"] = interior_listJsonArray8;
            LitJson.JsonData military_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.CountrySystem i in obj.military_list)
            {
                military_listJsonArray8.Add(LitJson.JsonMapper.ToObject(CountrySystemExtend.ToJson(i)));
            }
            jd["military_list"] = military_listJsonArray8;
            // The three trailing fields are plain scalars cast to JsonData.
            jd["interior_reform"] = (LitJson.JsonData)obj.interior_reform;
            jd["military_reform"] = (LitJson.JsonData)obj.military_reform;
            jd["target_system"] = (LitJson.JsonData)obj.target_system;
        }
        return jd.ToJson();
    }
}
