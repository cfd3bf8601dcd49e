/// <summary>
/// Log tag names passed to Log.I/DTag/ETag; each is the same text the other callers write as a
/// literal, so the lines of one area share one tag.
/// </summary>
public sealed class SLNDefines
{
    public const string Tag_Version = "version";
}
