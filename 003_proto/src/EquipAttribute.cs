/// <summary>
/// Holds one equipment attribute as a string key, a float value and a float growth figure.
/// </summary>
public struct EquipAttribute
{
    public string attriKey;
    public float attriValue;
    public float growth;
};
