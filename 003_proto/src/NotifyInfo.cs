/*
 * Data model for one notification: picture path, title, content, ownership flag, display position
 * and optional camera and teleport settings.
 */
using proto.new_message;

/// <summary>
///  发送通知的数据模型
/// </summary>

public class NotifyInfo
{
    public bool IsOwn;

    public string PicPath
    {
        get;
        set;
    }
    public string Title
    {
        get;
        set;
    }
    public string Content
    {
        get;
        set;
    }
    public bool UseEx
    {
        get;
        set;
    }
    public bool UseCamera
    {
        get;
        set;
    }
    public NotifyPos Pos
    {
        get;
        set;
    }
    public Vctor2 TpVec
    {
        get;
        set;
    }

    public NotifyInfo(NotifyPicture picPath, string title, string content, bool isOwn, NotifyPos? pos = null)
    {
        // NotifyPicture.Null maps to an empty path. Any other value uses its enum name as the
        // path.
        PicPath = picPath.ToString();
        if (picPath == NotifyPicture.Null)
            PicPath = string.Empty;

        Title = title;
        Content = content;
        IsOwn = isOwn;
        // pos is nullable so callers can omit it, in which case it falls back to NotifyPos.Top;
        // UseEx, UseCamera and TpVec keep their defaults of false and (0,0).
        if (pos != null)
            Pos = pos.Value;
        else
            Pos = NotifyPos.Top;
    }
}
