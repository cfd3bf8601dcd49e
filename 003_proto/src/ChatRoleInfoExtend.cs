/*
 * Turns a chat role record into a JSON object string, copying seven fields under their own key
 * names; a null record skips every field and yields the text of an empty JsonData.
 */
using LitJson;

public static class ChatRoleInfoExtend
{
    public static  string ToJson(this proto.new_message.ChatRoleInfo obj)
    {
        JsonData jsonChatRoleInfo = new JsonData();

        if (obj != null)
        {
            jsonChatRoleInfo["role_id"] = obj.role_id;
            jsonChatRoleInfo["role_name"] = obj.role_name;
            jsonChatRoleInfo["headIcon"] = obj.headIcon;
            jsonChatRoleInfo["vip_level"] = (long)obj.vip_level;
            jsonChatRoleInfo["league_flag"] = obj.league_flag;
            jsonChatRoleInfo["tile"] = obj.tile;
            jsonChatRoleInfo["vip_active"] = obj.vip_active;
        } 
        return jsonChatRoleInfo.ToJson();
    }
}
