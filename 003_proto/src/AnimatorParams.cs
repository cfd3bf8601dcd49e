/// <summary>
/// Animator parameter names, passed by name (ToString) as DragonFly passes "ActionCMD".
/// </summary>
public enum AnimatorParams
{
    ActionCMD,
}

/// <summary>
/// Values of the ActionCMD parameter: 0 idle, as a hero model is set when first shown.
/// </summary>
public enum AnimatorActionCMD
{
    Idle = 0,
}
