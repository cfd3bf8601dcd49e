/// <summary>
/// Hero property names (hero_attribute rows, the keys HeroMgr keeps a hero's property values
/// under) that the march time uses: the exploring speed and the hero march speed bonus.
/// </summary>
public static class SkillPropertyType
{
    public const string explore_speed = "explore_speed";
    public const string hero_march_speed = "hero_march_speed";
}
