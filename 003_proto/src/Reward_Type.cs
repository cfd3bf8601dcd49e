/// <summary>
/// Kinds of reward notice (RewardUIData.ROprType, the reward_opr of s2c_get_reward_info_response).
/// KILL_MONSTER = 1 is the reward of a cleared land: the land-unlock code asks for reward type 1
/// with the land id, and UIReward shows it as UNLOCK_LAND. The others are this client's own
/// numbers: the building rewards the server sends, and the level-up notices RewardMgr builds.
/// </summary>
public enum Reward_Type
{
    NOTICE_TYPE_KILL_MONSTER = 1,
    NOTICE_TYPE_BUILD_PRODUCE = 2,
    NOTICE_TYPE_BUILD_ADD = 3,
    NOTICE_TYPE_USERLEVEL = 4,
    NOTICE_TYPE_CITYLEVEL = 5,
}

/// <summary>
/// The reward pop-up layouts UIReward.ShowRewardPanel switches on, by the notice kind that opens
/// each; UNLOCK_REWARD (large panel left as it was) is opened by no notice kind.
/// </summary>
public static class RewardUIConstants
{
    public const int UNLOCK_LAND = (int)Reward_Type.NOTICE_TYPE_KILL_MONSTER;
    public const int CITY_LEVEL_UP = (int)Reward_Type.NOTICE_TYPE_CITYLEVEL;
    public const int USER_LEVEL_UP = (int)Reward_Type.NOTICE_TYPE_USERLEVEL;
    public const int UNLOCK_REWARD = 6;
}

/// <summary>
/// Number of tip slots (tips1.. with icon1..) of a player_level row: the player level-up panel
/// has reward_1 to reward_3.
/// </summary>
public enum NoticeLvUp
{
    nUserLvTips = 3,
}

/// <summary>
/// Kinds of reward_info.reward_type shown as floating text over a city land (UIFxInfo.fxType,
/// UIMgr.ShowHUDTextMul): 3 to 7 the five resource names, 8 a bare "+value". The resource lands
/// add their building index (WorkShopMgr.Convert2IType: food 1 .. silver 5, workshop 6) to
/// REWARD_TYPE_WOOD, so it is the kind just below the first resource; soldiers trained on a land
/// show as a bare count.
/// </summary>
public enum reward_type
{
    REWARD_TYPE_WOOD = 2,
    REWARD_TYPE_SOLDIER_INFANTRY = 8,
}
