/// <summary>
/// Log tag of the progress bars, the text the other bar lines write as a literal.
/// </summary>
public sealed class GameDefine
{
    public const string TAG_PROGGRESS_BAR = "progressbar";
}
