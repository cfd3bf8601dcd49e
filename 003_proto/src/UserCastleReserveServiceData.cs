using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// A castle's army counts as the reserve service replies give them: the per-type army and trap
/// lists, the totals reserveServiceMgr sums from them, the call-up cap and the call-ups running.
/// </summary>
public class UserCastleReserveServiceData
{
    public UserCastleReserveServiceData(UserCastleInfo castle)
    {
        Castle = castle;
        CastleArmyInfoDic = new AllCity_army_Info();
        CallUpIngGroup = new List<army_num_info>();
    }

    public UserCastleInfo Castle { get; private set; }

    /// <summary>
    /// The castle's army and trap lists from the last all-city reply.
    /// </summary>
    public AllCity_army_Info CastleArmyInfoDic { get; set; }

    /// <summary>
    /// Sum of all_count over the army types.
    /// </summary>
    public int CastleArmyCount { get; set; }

    public int AllCity_Trap_CountByCityID { get; set; }

    public int AllCity_hurt_count_CountByCityID { get; set; }

    /// <summary>
    /// Sum of normal_count, the soldiers in the city.
    /// </summary>
    public int AllCity_army_InCity { get; set; }

    /// <summary>
    /// Most soldiers the castle can call up from the reserve.
    /// </summary>
    public int MaxValueByCity { get; private set; }

    /// <summary>
    /// Call-ups in progress, per army type.
    /// </summary>
    public List<army_num_info> CallUpIngGroup { get; private set; }

    public void UpdateMaxValueByCity(int maxValue)
    {
        MaxValueByCity = maxValue;
    }
}
