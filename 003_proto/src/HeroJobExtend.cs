/*
 * Never reads obj; every call serializes a fresh, empty JsonData.
 */
using LitJson;

public static class HeroJobExtend
{
    public static  string ToJson(this proto.new_message.HeroJob obj)
    {
        JsonData jsonHeroJob = new JsonData();

        return jsonHeroJob.ToJson();
    }
}
