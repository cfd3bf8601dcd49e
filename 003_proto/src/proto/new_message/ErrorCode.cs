namespace proto.new_message {

  /// <summary>
  /// The reply codes the league and march handlers (UIMsgAlliance, S2C, UIImpeachment_pop) compare
  /// a response's error_code / error_id with, valued as the error_id codes they stand for; the
  /// search and block replies compare their search_type / block_type with the two type codes.
  /// </summary>
  public enum ErrorCode {
    NoneError = (int)error_id.error_id_noerror,
    SUCCESS = (int)error_id.error_id_noerror,
    /// <summary>kick-out refused: the player is not a member of this league</summary>
    OtherLeaguer = (int)error_id.error_id_league_no_member,
    /// <summary>rank change refused by the rank rules; the reply's rank_level names the rank</summary>
    Denyed_AssociateRankGreaterThanLeaguerRank = (int)error_id.error_id_league_rank,
    /// <summary>the help asked for no longer exists</summary>
    Can_Not_Find_Help = (int)error_id.error_id_league_unkonwn_help,
    /// <summary>the march's troops are not there (the handlers then reload the alliance barracks)</summary>
    ERR_ARMY_NOT_ENOUGH = (int)error_id.error_id_march_army_error,
    /// <summary>search_type / block_type: a player</summary>
    eFindPlayerType = 1,
    /// <summary>search_type / block_type: a league</summary>
    eFindLegaType = 2,
  }
}
