namespace AnimationOrTween
{
    // Animation play style
    public enum Direction
    {
        Reverse = -1,
        Toggle,
        Forward,
    }

    // What to do when the "Enable" option is set but the target game object is disabled
    public enum EnableCondition
    {
        DoNothing,
        EnableThenPlay,
        IgnoreDisabledState,
    }

    // What to do when the animation finishes
    public enum DisableCondition
    {
        DisableAfterReverse = -1,	// After playback finishes in reverse
        DoNotDisable,				// Do not disable the game object
        DisableAfterForward,		// After the playback finishes in a forward direction
    }

    // Conditions that must be met in order for the animation to play
    public enum Trigger
    {
        OnClick,			// Plays on click, disables when clicked again
        OnHover,			// Plays on hover, reverses on unhover
        OnPress,			// Plays on press, reverses on release
        OnHoverTrue,		// Plays when OnHover(true) is called
        OnHoverFalse,		// Plays when OnHover(false) is called
        OnPressTrue,		// Plays when OnPress(true) is called
        OnPressFalse,		// Plays when OnPress(false) is called
        OnActivate,			// Plays when OnActivate(true) is called, reverses via OnActivate(false)
        OnActivateTrue,		// Plays when OnActivate(true) is called
        OnActivateFalse,	// Plays when OnActivate(false) is called
        OnDoubleClick,		// Plays on double click, reverses on the second click
        OnSelect,			// Plays when OnSelect(true) is called, reverses via OnSelect(false)
        OnSelectTrue,		// Plays when OnSelect(true) is called
        OnSelectFalse,		// Plays when OnSelect(false) is called
    };
}
