/// <summary>
/// Three collection categories numbered from zero in order: Favourite, Friend, Enemy.
/// </summary>
public enum CollectType
{
	Favourite = 0,
    Friend = 1,
    Enemy = 2,

};
