/// <summary>
/// This is a closed set of language codes. The constructor is private, so only the static instances
/// below exist. Each code string goes unchanged to the Java setLanguage call.
/// </summary>
public class RalvilorLanguage
{
    private string _language;
    private RalvilorLanguage(string language)
    {
        _language = language;
    }

    /// <summary>
    /// 简体
    /// </summary>
    public static readonly RalvilorLanguage zh_CH = new RalvilorLanguage("zh_CH");
    /// <summary>
    /// 繁体
    /// </summary>
    public static readonly RalvilorLanguage zh_HK = new RalvilorLanguage("zh_HK");
    /// <summary>
    /// 英语
    /// </summary>
    public static readonly RalvilorLanguage en_US = new RalvilorLanguage("en_US");
    /// <summary>
    /// 韩文
    /// </summary>
    public static readonly RalvilorLanguage ko_KR = new RalvilorLanguage("ko_KR");
    /// <summary>
    /// 日文
    /// </summary>
    public static readonly RalvilorLanguage ja_JP = new RalvilorLanguage("ja_JP");
    /// <summary>
    /// 印尼
    /// </summary>
    public static readonly RalvilorLanguage en_ID = new RalvilorLanguage("en_ID");
    /// <summary>
    /// 泰语
    /// </summary>
    public static readonly RalvilorLanguage th_TH = new RalvilorLanguage("th_TH");
    /// <summary>
    /// 越南
    /// </summary>
    public static readonly RalvilorLanguage vi_VN = new RalvilorLanguage("vi_VN");
    /// <summary>
    /// 阿联酋阿拉伯
    /// </summary>
    public static readonly RalvilorLanguage ar_AE = new RalvilorLanguage("ar_AE");
    /// <summary>
    /// 俄罗斯
    /// </summary>
    public static readonly RalvilorLanguage ru_RU = new RalvilorLanguage("ru_RU");
    /// <summary>
    /// 德国
    /// </summary>
    public static readonly RalvilorLanguage de_DE = new RalvilorLanguage("de_DE");
    /// <summary>
    /// 葡萄牙
    /// </summary>
    public static readonly RalvilorLanguage pt_PT = new RalvilorLanguage("pt_PT");
    /// <summary>
    /// 法国
    /// </summary>
    public static readonly RalvilorLanguage fr_FR = new RalvilorLanguage("fr_FR");
    /// <summary>
    /// 土耳其
    /// </summary>
    public static readonly RalvilorLanguage tr_TR = new RalvilorLanguage("tr_TR");
    /// <summary>
    /// 西班牙
    /// </summary>
    public static readonly RalvilorLanguage es_ES = new RalvilorLanguage("es_ES");


    public static implicit operator string(RalvilorLanguage n)
    {
        // This throws NullReferenceException when n is null. MelraNex.SetLanguage passes its
        // argument straight through this conversion.
        return n._language;
    }
}
