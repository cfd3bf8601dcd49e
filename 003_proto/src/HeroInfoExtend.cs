/*
 * Turns a hero record into a JSON object string of identity, stats, position, job list, experience
 * and extend value; a null hero adds no keys.
 */
using LitJson;

public static class HeroInfoExtend
{
    public static  string ToJson(this proto.new_message.HeroInfo obj)
    {
        JsonData jsonHeroInfo = new JsonData();

        if (obj != null)
        {
            jsonHeroInfo["heroID"] = (long)obj.heroID;
            jsonHeroInfo["heroName"] = obj.heroName;
            jsonHeroInfo["heroFace"] = obj.heroFace;
            jsonHeroInfo["heroCity"] = (long)obj.heroCity;
            jsonHeroInfo["sex"] = (long)obj.sex;
            jsonHeroInfo["heroLevel"] = obj.heroLevel;
            jsonHeroInfo["heroPower"] = obj.heroPower;
            jsonHeroInfo["heroGrade"] = obj.heroGrade;
            jsonHeroInfo["heroState"] = obj.heroState;
            jsonHeroInfo["heroPos"] = (long)obj.heroPos;
            // heroJob becomes a JSON array typed up front, so an empty list serializes as an empty
            // array.
            JsonData heroJobJsons = new JsonData();
            heroJobJsons.SetJsonType(JsonType.Array);
            foreach (uint v in obj.heroJob)
            {
		// Each uint is widened to long because JsonData has no uint conversion, which keeps values
		// above the int range exact.
		heroJobJsons.Add(new JsonData((long)v));
            }
            jsonHeroInfo["heroJob"] = heroJobJsons;
            jsonHeroInfo["heroExp"] = (long)obj.heroExp;
            jsonHeroInfo["extend"] = obj.extend;
        } 
        return jsonHeroInfo.ToJson();
    }
}
