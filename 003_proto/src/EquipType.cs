/// <summary>
/// Equip slots UiChangeHeroEquip tells apart when it picks the list title (hero_change_equip0 +
/// slot): a fashion slot takes the title of its star slot. The star slots are the EquipPos weapon
/// and plastron (clothes) slots; the fashion slots are this client's own numbers after the ten
/// EquipPos slots (no EquipItem carries them).
/// </summary>
public enum EquipType
{
    starWeapon = (int)proto.new_message.EquipPos.EquipPos_Weapon,
    starClothes = (int)proto.new_message.EquipPos.EquipPos_plastron,
    fashionweapon = 11,
    fashionclothes = 12,
}
