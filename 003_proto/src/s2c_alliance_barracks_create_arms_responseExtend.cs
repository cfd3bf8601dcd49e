using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_alliance_barracks_create_arms_response from error_code, armsId,
/// createTimer and createNumber, copied without conversion. A null message sets no keys.
/// </summary>
public static class s2c_alliance_barracks_create_arms_responseExtend
{
    public static string ToJson(this s2c_alliance_barracks_create_arms_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            jd["armsId"] = obj.armsId;
            jd["createTimer"] = obj.createTimer;
            jd["createNumber"] = obj.createNumber;
        }
        return jd.ToJson();
    }
}
