/// <summary>
/// Numbers uint equipment operations from 1, each one above the last: CreateEquip, EquipUpgrade,
/// EquipQuenching, Refine, InlayGem.
/// </summary>
public enum EquipOperationType : uint
{

	CreateEquip = 1,
	EquipUpgrade,
	EquipQuenching,
    Refine,
    InlayGem,

}
