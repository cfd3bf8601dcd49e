/// <summary>
/// Numbers four description kinds from 1 without gaps: BuildType, Technology, System and UnionBind.
/// </summary>
public enum Des_Type
{
    BuildType = 1,
    Technology = 2,
    System = 3,
    UnionBind = 4,
}
