/// <summary>
/// Log tag names TaskGuideMgr passes to Log.ETag/DTag; each is the same text the other callers
/// write as a literal, so the lines of one area share one tag.
/// </summary>
public sealed class ETag
{
    public const string Assets = "assets";
    public const string Cfg = "cfg";
    public const string Config = "config";
    public const string Guide = "guide";
    public const string Kingdom = "kingdom";
    public const string Task = "task";
}
