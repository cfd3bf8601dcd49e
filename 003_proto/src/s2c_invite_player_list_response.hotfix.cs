/// <summary>
/// Serializes an s2c_invite_player_list_response whose only content is player_list, built by
/// rendering each PlayerInvitInfo with its ToJson and parsing that text back into a JsonData node.
/// </summary>
public static class s2c_invite_player_list_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_invite_player_list_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            LitJson.JsonData item_0 = new LitJson.JsonData();

            // player_list must be non-null, since foreach over null throws; item_0 has no
            // SetJsonType, so it becomes an array only once Add runs.
            foreach (proto.new_message.PlayerInvitInfo iterator_0 in obj.player_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["player_list"] = item_0;
        }
        return ld.ToJson();
    }
}
