/// <summary>
/// Tab that UI_AllianceHelp opens on (its OpenWithInt value): 1 the general help list, 2 magic help.
/// </summary>
public enum AllianceHelpType
{
    Army = 1,
}
