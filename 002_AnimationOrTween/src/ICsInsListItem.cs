/// <summary>
/// Contract for one list entry; CsInsList calls AddEventListener, Parse, then Init.
/// </summary>
public interface ICsInsListItem<in T>
{
    bool Init(UnityEngine.Transform trans);

    bool Parse(T data);

    bool Dispose();

    void AddEventListener();

    void RemoveEventListener();
}
