/// <summary>
/// Layout numbers of the alliance invite screen (UIAllianceInvitMgr): the full panel's top anchor
/// and the grid's y for the search view and for the send-invite view. They belong to the screen's
/// prefab layout, which is not among these files: 0 leaves the panel at its anchors.
/// </summary>
public enum UIAlliancePanelPosition
{
    ResetFull = 0,
    InviteFullY = 0,
    ResetSendInvite = 0,
    SendInviteFullY = 0,
}
