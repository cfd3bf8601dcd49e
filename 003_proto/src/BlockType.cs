/// <summary>
/// opt_type of c2s_block_player_or_league_request: 1 blocks, 2 lifts the block (UIChatSystem sends
/// them so; the reply adds to or removes from the blocked list by it).
/// </summary>
public enum BlockType
{
    Add = 1,
    Cancel = 2,
}

/// <summary>
/// block_type of the same request: what is blocked, 1 a player (as UIChatSystem sends it).
/// </summary>
public enum BlockObj
{
    Player = 1,
}
