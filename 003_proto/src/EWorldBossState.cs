/// <summary>
/// World boss state (s2c_WorldBoss_State_response.state): 0 not open, 1 counting down to the
/// opening, 2 the boss is being fought (as UIMainMenu and UIWorldBoss read it).
/// </summary>
public enum EWorldBossState
{
    Fighting = 2,
}
