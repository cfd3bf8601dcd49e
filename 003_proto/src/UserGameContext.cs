/// <summary>
/// Payload of USER_ATTRIBUTE_CHANGED: which attribute changed, on which player's data.
/// </summary>
public class UserGameContext
{
    public UserGameDataAtt Att;
    public UserGameData UserData;

    /// <summary>
    /// True when the changed data is the own player's, the one DataMgr holds; data of a player being
    /// viewed gives false.
    /// </summary>
    public bool CheckSelf()
    {
        return UserData != null && UserData == DataMgr.Instance.UserData;
    }
}
