/// <summary>
/// Tabs of the alliance invite screen; the search tab's value is also the player search type sent
/// to CommonMgr.ReqSerachPlayerAndLeague (1 player, 2 alliance).
/// </summary>
public enum RequestType
{
    Content_search = 1, //搜索玩家
    id_serach = 2,      //申请加入的玩家
    Sended = 3,         //邀请记录
}
