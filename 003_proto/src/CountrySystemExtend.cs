/*
 * Turns a country system entry into a JSON object string of its id, state and active flag; a null
 * entry adds no keys.
 */
using LitJson;

public static class CountrySystemExtend
{
    public static  string ToJson(this proto.new_message.CountrySystem obj)
    {
        JsonData jsonCountrySystem = new JsonData();

        if (obj != null)
        {
            jsonCountrySystem["sys_id"] = (long)obj.sys_id;
            jsonCountrySystem["sys_state"] = obj.sys_state;
            jsonCountrySystem["sys_active"] = obj.sys_active;
        } 
        return jsonCountrySystem.ToJson();
    }
}
