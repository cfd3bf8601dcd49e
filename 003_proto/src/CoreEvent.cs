/// <summary>
/// 基本事件定义
/// </summary>
/// <typeparam name="T"></typeparam>
public class CoreEvent<T>
{
    private int m_EventType;
    private T m_Data;

    /// <summary>
    /// Type and data are fixed when the event is built; the class has no setters.
    /// </summary>
    public CoreEvent(int type, T data)
    {
        m_EventType = type;
        m_Data = data;
    }

    /// <summary>
    /// 获取事件类型
    /// </summary>
    public int EventType { get { return m_EventType; } }
    /// <summary>
    /// 获取数据
    /// </summary>
    public T Data { get { return m_Data; } }


}




/// <summary>
/// 基本事件定义
/// </summary>
/// <typeparam name="T"></typeparam>
public class CoreDialogEvent<T>:CoreEvent<T>
{
    /// <summary>
    /// Defaults to 0 and PageID to UI_Null until the sender sets them after construction.
    /// </summary>
    int m_iTargetSeqId = 0;

    public CoreDialogEvent(int type, T data):base(type,data)
    {
    }

    public int TargetSeqId
    {
        set { m_iTargetSeqId = value; }
        get { return m_iTargetSeqId; }
    }

    EUIPage m_iPageId = EUIPage.UI_Null;
    public EUIPage PageID
    {
        set { m_iPageId = value; }
        get { return m_iPageId; }
    }
}
