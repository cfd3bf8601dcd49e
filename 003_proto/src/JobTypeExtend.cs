/*
 * Never reads obj; every call serializes a fresh, empty JsonData.
 */
using LitJson;

public static class JobTypeExtend
{
    public static  string ToJson(this proto.new_message.JobType obj)
    {
        JsonData jsonJobType = new JsonData();

        return jsonJobType.ToJson();
    }
}
