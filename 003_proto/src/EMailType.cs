//邮箱类型
public enum EmailType
{

    /// <summary>
    /// Codes run from 1 to 10 without gaps, while save_type sits apart at 100, leaving 11 to 99
    /// free for further codes.
    /// </summary>
    system_email = 1,       //系统邮件
    private_email = 2,      //私信邮件
    battle_email = 3,     //战斗邮件
    league_email = 4,     //联盟私信
    league_notice = 5,     //联盟通知
    monster_report = 6, //野蛮人报告
    gather_email = 7,   //集结邮件
    campaign_email = 8, // 远征邮件
    trans_notify = 9, // 资源押运邮件
    self_Send_Email = 10, // 自己发的邮件
    save_type = 100,     //所有邮件

};


/// <summary>
/// 邮件类型对应图片
/// </summary>
public static class Email_Type_Icon
{
    /// <summary>
    /// Being const, these sprite names are compiled into any code that reads them; system, private
    /// and league mail share one name.
    /// </summary>
    public const string system_email = "Mail_system_1";
    public const string private_email = "Mail_system_1";
    public const string league_email = "Mail_system_1";

    /// <summary>
    /// The combat-related constants take numbered sprites in order, Mail_Type_1 through
    /// Mail_Type_13, one distinct name each.
    /// </summary>
    public const string Research_email =         "Mail_Type_1";     //侦查邮件
    public const string Attack1_email =          "Mail_Type_2";//文本进攻邮件
    public const string Attack2_email =          "Mail_Type_3";//报告进攻邮件
    public const string Defence1_email =         "Mail_Type_4";//文本防守邮件
    public const string Defence2_email =         "Mail_Type_5";//报告防守邮件
    public const string War1_email =              "Mail_Type_6";//文本战争邮件
    public const string War2_email =             "Mail_Type_7";//报告战争邮件
    public const string Dead_email =             "Mail_Type_8";//被击溃邮件
    public const string Hero1_email =            "Mail_Type_9";//英雄俘获
    public const string Hero2_email =            "Mail_Type_10";//英雄被俘获
    public const string Hero3_email =            "Mail_Type_11";//英雄被秒
    public const string Hero4_email =            "Mail_Type_12";//英雄被释放
    public const string gather_email =            "Mail_Type_13";//集结
    /// <summary>
    /// These three reuse the same system sprite name as the first three constants rather than a
    /// numbered one.
    /// </summary>
    public const string campaign_email = "Mail_system_1";//远征邮件
    public const string leagueNotify_email = "Mail_system_1";//联盟
    public const string Trans_email = "Mail_system_1";//资源押运邮件
}

/// <summary>
/// 邮件类型对应图片
/// </summary>
public static class Email_Type_Pic
{
    /// <summary>
    /// Unlike the icon class, every constant here has its own distinct picture name.
    /// </summary>
    public const string Research_email = "Mail_Scout";     //侦查邮件
    public const string BeResearch_email = "Mail_Bescout";         //被侦查邮件
    /// <summary>
    /// Win and fail names come in pairs, one pair for ordinary fights and one for mass attacks.
    /// </summary>
    public const string War_Win_email =         "Mail_Fight_Victory";      //战斗胜利邮件
    public const string War_Fail_email =         "Mail_Fight_Fail";             //战斗失败邮件
    public const string Mass_Win_email =         "Mail_Aggregation_Victory";   //集结胜利
    public const string Mass_Fail_email =        "Mail_Aggregation_Fail";   //集速决失败
    public const string Dead_email =             "Mail_Ooverwhelmed";     //军队被击溃
    public const string Hero1_email =            "Mail_Hero_Triumph";    //英雄凯旋邮件
    public const string Hero2_email =            "Mail_Hero_Becaptured";        //英雄被俘获邮件
    public const string Hero3_email =            "Mail_Hero_Killed";         //英雄被秒邮件
    public const string Hero4_email =            "Mail_Hero_Release";    //释放英雄邮件
}
