/// <summary>
/// What KindomSceneMgr.Creat_Castle_OnMap puts on a tile (its _Type): 0 a player castle
/// (Set_Kingdom_Castle), other values an alliance fortress (SetAllianceCastle).
/// </summary>
public static class Kindom_Build_Type
{
    public const int build_castle = 0;
    public const int build_fortress = 1;
}
