/// <summary>
/// Hero attribute ids HeroMgr.ReqHeroSkill asks for per hero: the three skill slots, i.e. the
/// ATTR_MSG_TYPE hero-skill codes NetUsefulTool's attribute switch hands to UpdateHeroSkill.
/// </summary>
public enum PropNamesDefine
{
    skill_pos_1 = ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL1,
    skill_pos_2 = ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL2,
    skill_pos_3 = ATTR_MSG_TYPE.ATTR_TYPE_HERO_SKILL3,
}
