/*
 * Never reads obj; every call serializes the same fresh, empty JsonData.
 */
using LitJson;

public static class LogRecordTypeExtend
{
    public static  string ToJson(this proto.new_message.LogRecordType obj)
    {
        JsonData jsonLogRecordType = new JsonData();

        return jsonLogRecordType.ToJson();
    }
}
