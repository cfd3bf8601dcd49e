/// <summary>
/// Records one equipment change: the equipment id, whether it goes On (1) or Off (2), and an
/// integer position.
/// </summary>
public struct EquipChangeData
{
    public int equipId;
    public EquipState State;
    public int Pos;
};
public enum EquipState
{
    On=1,
    Off=2,
}
