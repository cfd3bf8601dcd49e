/// <summary>
/// Battle kinds of a battle report (battletype): 4 is a barbarian camp battle, whose other side is
/// a camp named by Get_Barbarian_camp_Name (EmailInfoMgr, UIBattleReport read 4 so).
/// </summary>
public enum BattleType
{
    PARKMON = 4,
}
