/// <summary>
/// Declares five interfaces: a Transform holder given MapDataBase by SetInfo, an Init, a disposable
/// tip group whose ShowTips offset defaults to null, a tween raising Finished, and a long-delta
/// Update.
/// </summary>
public interface IMapUiSet
{
    UnityEngine.Transform Go { get; set; }
    void SetInfo(MapDataBase info);
}

public interface IMarchItem
{
    void Init();
}

public interface ITipObjectGroup : System.IDisposable
{
    bool ShowTips(UnityEngine.Transform trans, UnityEngine.Vector3? offset = null, bool local = true, params object[] args);
    void Reset();
    void MoveNext();
    void Update();
}

public interface ITween
{
    event TweenHandler Finished;
    void Tween(UnityEngine.Transform trans);
}

public interface IUpdate
{
    void Update(long deltaTime);
}
