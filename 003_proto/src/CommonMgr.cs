using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

/// <summary>
/// Player and alliance search shared by the search, block-list, new-alliance and invite screens.
/// A paged search asks for the entries from an offset on; the reply's entries replace the
/// groups, the next offset moves past them, and the last page is the one that reaches the total.
/// </summary>
public class CommonMgr : MonoBehaviour
{
    public static CommonMgr Instance { get; private set; }

    /// <summary>
    /// Entries of the last reply only; the screens append them to their own lists.
    /// </summary>
    public List<SearchPlayerInfo> SearchPlayerInfoGroup = new List<SearchPlayerInfo>();
    public List<SearchLeagueInfo> SearchLeagueInfoGroup = new List<SearchLeagueInfo>();

    /// <summary>
    /// Offset of the next page: the number of entries loaded so far.
    /// </summary>
    public int Next_playerIndex;
    public int Next_AlliceIndex;
    public bool IsLast_player;
    public bool IsLast_Allice;

    protected void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// type 1 searches players, 2 alliances. paged asks for the page from index on; otherwise
    /// the whole result comes at once.
    /// </summary>
    public void ReqSerachPlayerAndLeague(int type, string name, int index, bool paged)
    {
        if (paged)
        {
            var req = new c2s_search_player_or_league_requestEx { search_type = type, search_name = name, page = index };
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_search_player_or_league_requestEx, Serialize.GetProtocolBuffer(req), RespSearchPaged);
        }
        else
        {
            var req = new c2s_search_player_or_league_request { search_type = type, search_name = name };
            NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_search_player_or_league_request, Serialize.GetProtocolBuffer(req), RespSearch);
        }
    }

    private void RespSearch(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_search_player_or_league_response>(msg);
        SetGroups(resp.player_list, resp.league_list);
        EventSysteam.Raise_SearchInfo();
    }

    private void RespSearchPaged(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_search_player_or_league_responseEx>(msg);
        SetGroups(resp.player_list, resp.league_list);
        if (resp.search_type == 1)
        {
            Next_playerIndex = resp.page + resp.player_list.Count;
            IsLast_player = resp.player_list.Count == 0 || Next_playerIndex >= resp.total;
        }
        else
        {
            Next_AlliceIndex = resp.page + resp.league_list.Count;
            IsLast_Allice = resp.league_list.Count == 0 || Next_AlliceIndex >= resp.total;
        }
        EventSysteam.Raise_SearchInfo();
        EventSysteam.Raises_AllicSearchInfoReturn(resp.search_type);
    }

    private void SetGroups(List<SearchPlayerInfo> players, List<SearchLeagueInfo> leagues)
    {
        SearchPlayerInfoGroup.Clear();
        SearchPlayerInfoGroup.AddRange(players);
        SearchLeagueInfoGroup.Clear();
        SearchLeagueInfoGroup.AddRange(leagues);
    }
}
