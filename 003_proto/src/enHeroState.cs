/// <summary>
/// Hero states (HeroInfo.heroState) that the hero choice popup tells apart, valued as
/// HeroMgr.HeroState and HeroMgr.GetStateStrByState number them: 1 free, 3 captured (the hero
/// is locked away), 4 the free-like state GetPosByState treats as free (a hero at a post),
/// 6 away on the work-task queue (CommonHeroChoise.WorkTask).
/// </summary>
public enum enHeroState
{
    Free = (int)HeroMgr.HeroState.Free,
    Lock = (int)HeroMgr.HeroState.Captured,
    generalUse = 4,
    WorkTask = (int)HeroMgr.CommonHeroChoise.WorkTask,
}

/// <summary>
/// How UIHeroChangeCommon draws a hero row: normal, greyed out (cannot be picked) or chosen.
/// </summary>
public enum HeroStatus
{
    isNomal = 1,
    isLock = 2,
    isDefault = 3,
}
