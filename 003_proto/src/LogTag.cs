/// <summary>
/// Log tag names; each is the same text the other callers write as a literal, so the lines of
/// one area share one tag.
/// </summary>
public sealed class LogTag
{
    public const string assets = "assets";
    public const string hero = "hero";

    public sealed class Tag
    {
        public const string assets = "assets";
        public const string fatal = "fatal";
        public const string music = "music";
    }
}
