/// <summary>
/// Story-guide progress as GuideDramaMgr.SendSeverGuiDramaState saves it (1 while the drama runs,
/// 2 once it is over); a status read back below DialogueEnd (0 never started, 1 running) turns the
/// drama on.
/// </summary>
public enum DialogueStaus
{
    DialogueEnd = 2,
}
