/// <summary>
/// Declares two groups of compile-time constants: LangKeys holds sixteen strings, each an
/// underscore followed by a language and region tag, and RespType holds eleven integer codes
/// numbered 1 to 11 without gaps.
/// </summary>
public static class LangKeys
{
    public const string ChinaHongKong = "_zh_HK";
    public const string ChinaTaiwan = "_tw";
    public const string ChinaSimplifiedFull = "_zh_CH";
    public const string USA = "_en_US";
    public const string Japan = "_ja_JP";
    public const string Korea = "_ko_KR";
    public const string Russia = "_ru_RU";
    public const string Turkey = "_tr_TR";
    public const string German = "_de_DE";
    public const string Frech = "_fr_FR";
    public const string Arbic = "_ar_AE";
    public const string Por = "_pt_PT";
    public const string Thailand = "_th_TH";
    public const string Vimen = "_vi_VN";
    public const string Espain = "_es_ES";
    public const string Endia = "_en_ID";
}

/// <summary>
/// Being const, these codes are copied into each place that uses them at compile time, so a
/// renumbered value only takes effect in code compiled after the change.
/// </summary>
public static class RespType
{
    public const int AfterShowKingdomTouchPanel = 1;
    public const int AfterCloseClound = 2;
    public const int AfterClickHighLight = 3;
    public const int AfterOverViewTweenComplete = 4;
    public const int Five = 5;
    public const int AfterOpenUi = 6;
    public const int AfterCloseChapterUi = 7;
    public const int AfterCloseUiReward = 8;
    public const int AfterCameraMoved = 9;
    public const int CloseUi = 10;
    public const int ArmyOver = 11;
}
