/// <summary>
/// Ids for events raised and heard through EventMgr under this name. New ids are in the band 6100 to 6199,
/// clear of ECoreEventType's numbers and of the protocol band from 100000. A member set to another
/// holder's member is the same event under that one's number (same payload type), so a listener
/// written with one name hears a dispatch written with the other.
/// </summary>
public sealed class NotifyTypes
{
    public const int ChapterGuide = 6100;
    public const int ChapterMouldeAutoShow = 6101;
    public const int ChapterMouldeClose = ECoreEventType.EID_CloseChapterUI;
    public const int TouchPanel = 6103;
}
