/// <summary>
/// Config table names (FILE_) and column names (KCM_/KSC_) that SystemDataMgr and SevenDayData pass
/// to ConfigMgr; the policies ones are the names UIDetialList and UISystemTree pass as text, the
/// seven-day tables follow the event / event_condition naming of time_limited_event.
/// </summary>
public static class ConfigKeyWords
{
    public const string FILE_POLICIES = "policies";
    public const string FILE_SEVENDAY_TARGET = "sevenday_target";
    public const string FILE_SEVENDAY_TARGET_CONDITION = "sevenday_target_condition";

    public const string KCM_TYPE = "type";
    public const string KCM_TYPE2 = "type2";
    public const string KCM_LEVEL = "level";
    public const string KCM_TARGET_OPEN = "target_open";
    public const string KCM_TARGET_REWARD = "target_reward";
    public const string KCM_TAGET_NUM = "target_num";
    public const string KSC_TARGET_WORD_KEY = "target_word_key";
}
