public enum ChatMessageType
{
    /// <summary>
    /// 联盟
    /// </summary>
    Alliance = 1,
    /// <summary>
    /// 国家
    /// </summary>
    Kingdom = 2,
    /// <summary>
    /// 私聊
    /// </summary>
    ViewWhisper = 3,
    /// <summary>
    /// 系统
    /// </summary>
    System = 4,
}
