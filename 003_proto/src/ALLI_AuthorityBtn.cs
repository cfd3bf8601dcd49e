/// <summary>
/// Alliance management buttons by the authority id the rank's config lists (UIAllianceManger.ClickBtn).
/// </summary>
public enum ALLI_AuthorityBtn
{
    /// <summary>
    /// Each value is written out, so the number a rank's config lists stays tied to its button even
    /// if members are reordered or renamed.
    /// </summary>
    AUTHORITY_AllianceInvitation = 1,    //邀请玩家
    AUTHORITY_JoinAlliance = 2,          //玩家加入联盟
    AUTHORITY_PlayerPermission = 3,      //管理成员权限
    AUTHORITY_EditAllianceName = 4,      //编辑联盟名称
    AUTHORITY_AllianceLanguage = 5,      //联盟语言
    AUTHORITY_AllianceFlag = 6,          //联盟旗帜
    AUTHORITY_AllianceName = 7,          //联盟名称
    AUTHORITY_AllianceAnnouncement = 8,  //联盟公告
    AUTHORITY_AllianceLogsManager = 9,   //联盟日志记录
    AUTHORITY_ImpeachmentGriveFree = 10, //弹劾盟主
    AUTHORITY_ExitAllianc = 11,          //退出联盟
    AUTHORITY_AllianceDestory = 12,      //解散联盟
    /// <summary>
    /// The values jump from 12 to 16, so a new button needs an id not already taken here.
    /// </summary>
    AUTHORITY_AllianceBreifDesc = 16,    //联盟简介
}
