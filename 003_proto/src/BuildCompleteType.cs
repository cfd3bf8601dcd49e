/// <summary>
/// 升级完成类型
/// </summary>
public enum BuildCompleteType
{
    /// <summary>
    /// Trigger is 0, so it is also the default value.
    /// </summary>
    Trigger = 0,    //定时触发
    TaskClick = 1,  //任务中点了跳转
    Resp = 2,   //服务端消息触发
    Chapter = 3,  //章节期间的触发
}
