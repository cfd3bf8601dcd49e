/// <summary>
/// Marker for the argument a queued guide step carries; GuideUtils casts it to the step's own type.
/// </summary>
public interface IArg
{
}
