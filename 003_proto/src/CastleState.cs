/// <summary>
/// Lists the three states a castle can be in, numbered from zero: Normal, Dead and Move.
/// </summary>
public enum CastleState
{   
	Normal = 0,
    Dead   = 1,
    Move = 2,
}
