/// <summary>
/// Log tag names passed to Log.I/DTag/ETag; each is the same text the other callers write as a
/// literal, so the lines of one area share one tag.
/// </summary>
public sealed class Tags
{
    public const string assets = "assets";
    public const string guide = "guide";
    public const string login = "login";
}
